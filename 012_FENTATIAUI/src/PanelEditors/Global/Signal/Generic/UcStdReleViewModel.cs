/*
 * Edits the safe mode of a StandardRele option as an integer key chosen from a two-entry list.
 * OnLoad binds the option, and OnUndo and OnDefault load its stored or default value. OnCopyFrom
 * takes the value from a panel of the same type, and OnSave writes it back to the option.
 */
using System;
using FENTATIA.Assets;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdReleViewModel : GlobalPanelBaseSignalViewModel
    {
        private StandardRele _opt;

        /// <summary>
        /// Keys are the values stored in SafeMode: 0 is shown with the NO label and 1 with the NC
        /// label.
        /// </summary>
        private IDictionary<int, string> _safeModeList;

        private int _safeMode;
        public UcStdReleViewModel()
        {
            SafeModeList = new Dictionary<int, string>();
            SafeModeList.Add(0, (string)Localization.Keys.PanelComboBox.NO);
            SafeModeList.Add(1, (string)Localization.Keys.PanelComboBox.NC);
        }

        protected override void OnLoad()
        {
            // A failed cast leaves _opt null, so undo, default and save become no-ops.
            _opt = (Option as StandardRele);
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            SafeMode = _opt.SafeMode.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            SafeMode = _opt.SafeMode.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdReleViewModel stdReleViewModel))
                return;
            SafeMode = stdReleViewModel.SafeMode;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.SafeMode.Value = SafeMode;
        }

        public IDictionary<int, string> SafeModeList
        {
            get
            {
                return _safeModeList;
            }
            set
            {
                var val = value;
                // Dictionary does not override Equals, so this compares references. Filling the
                // existing dictionary with Add raises no notification; only assigning a different
                // instance does.
                if (object.Equals(_safeModeList, val))
                    return;
                _safeModeList = val;
                OnPropertyChanged("SafeModeList");
            }
        }

        public int SafeMode
        {
            get
            {
                return _safeMode;
            }
            set
            {
                var num = value;
                if (_safeMode == num)
                    return;
                _safeMode = num;
                OnPropertyChanged("SafeMode");
            }
        }
    }
}
