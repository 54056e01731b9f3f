/*
 * Carries what a bit editor works on, the list of bit rows and the owning PanelRowVarViewModel,
 * and reaches BitEditorViewModel through its StateContent property. That view model registers
 * itself here through SetViewModel. After that, Reload lets the holder of this object ask the
 * editor to refill its working list from BitModeList.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.BitEditor
{
    public class BitEditorContent : BaseViewModel
    {
        private ICollection<BitRow> _BitModeList;
        private PanelRowVarViewModel _PanelBaseViewModel;

        private BitEditorViewModel _vm;

        public BitEditorContent(ICollection<BitRow> bitModeList, PanelRowVarViewModel pbvm)
        {
            BitModeList = bitModeList;
            PanelBaseViewModel = pbvm;
        }

        public ICollection<BitRow> BitModeList
        {
            get { return _BitModeList; }
            set
            {
                if (Equals(_BitModeList, value)) { return; }
                _BitModeList = value;
                OnPropertyChanged("BitModeList");
            }
        }

        public PanelRowVarViewModel PanelBaseViewModel
        {
            get { return _PanelBaseViewModel; }
            set
            {
                if (Equals(_PanelBaseViewModel, value)) { return; }
                _PanelBaseViewModel = value;
                OnPropertyChanged("PanelBaseViewModel");
            }
        }

        public void SetViewModel(BitEditorViewModel vm)
        {
            _vm = vm;
        }

        public void Reload()
        {
            // Does nothing until a view model has registered through SetViewModel.
            if (_vm != null)
            {
                _vm.UploadBitList();
            }
        }
    }
}
