/*
 * Edits the display-type setting of a DispSb2Di48524 option through a bindable DispType and the
 * choice list DispTypeList. The list is filled once in the constructor from
 * DispSb2Di48524.GetDisplayList, and OnLoad caches the option. OnUndo and OnDefault load DispType
 * from the option's Value or Default, and OnSave writes it back into Value. OnCopyFrom takes
 * DispType from another panel of the same view-model type without touching the option.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.SB2DI48524;

namespace FENTATIA.UI.PanelEditors.Global.Module.SB2DI48524
{
    public class UcDispSB2DI48524ViewModel : GlobalPanelBaseSinViewModel
    {

        /// <summary>
        /// Null until OnLoad runs, or when Option is not a DispSb2Di48524; OnUndo, OnDefault and
        /// OnSave then return without effect.
        /// </summary>
        private DispSb2Di48524 _opt;

        #region Constructors
        #region UcDispSB2DI48524ViewModel()
        public UcDispSB2DI48524ViewModel()
        {
            DispTypeList = DispSb2Di48524.GetDisplayList();
        }
        #endregion
        #endregion

        #region Methods
        #region OnLoad()
        protected override void OnLoad()
        {
            _opt = Option as DispSb2Di48524;
        }
        #endregion

        #region OnUndo()
        protected override void OnUndo()
        {
            if (_opt == null) return;

            DispType = _opt.DispType.Value;
        }
        #endregion

        #region OnDefault()
        protected override void OnDefault()
        {
            if (_opt == null) return;

            DispType = _opt.DispType.Default;
        }
        #endregion

        #region OnCopyFrom()
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // gp itself must be non-null; a view model that is null or of another type fails the
            // pattern match, and nothing is copied.
            if (!(gp.GetViewModel() is UcDispSB2DI48524ViewModel vm)) return;

            DispType = vm.DispType;
        }
        #endregion

        #region OnSave()
        protected override void OnSave()
        {
            if (_opt == null) return;

            _opt.DispType.Value = DispType;
        }
        #endregion
        #endregion

        #region Properties
        #region DispTypeList
        public IDictionary<int, string> DispTypeList
        {
            #region get
            get
            {
                return _dispTypeList;
            }
            #endregion
            #region set
            set
            {
                // Static Equals(object, object) tolerates null on either side before calling the
                // instance Equals.
                if (Equals(_dispTypeList, value)) return;

                _dispTypeList = value;
                OnPropertyChanged("DispTypeList");
            }
            #endregion
        }
        private IDictionary<int, string> _dispTypeList = null;
        #endregion

        #region DispType
        public int DispType
        {
            #region Get
            get
            {
                return _dispType;
            }
            #endregion

            #region Set
            set
            {
                if (_dispType == value) return;

                _dispType = value;

                OnPropertyChanged("DispType");
            }
            #endregion
        }
        private int _dispType = 0;
        #endregion
        #endregion
    }
}
