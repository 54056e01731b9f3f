/*
 * Edits the index of a group option. OnLoad caches the option, and each later change to TmpIndex
 * goes to AddressHelper. When _pvm is present, the change is also written into the option straight
 * away and _pvm reloads the addresses for the option's owner. _committedIndex keeps the value the
 * option held before the first such live write, so OnUndo can roll it back, while OnSave makes the
 * current index the new baseline. OnUndo also sets the caption and the field visibility from the
 * option's mode.
 */
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.UI.ModuleManager.ProjectItems;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;

namespace FENTATIA.UI.PanelEditors.Global.Module.Group
{
    public class UcGroupViewModel : GlobalPanelBaseViewModel
    {
        private GroupProperty _opt;
        private int _tmpIndex;
        private string _tmpModeTxt;
        private string _tmpIndexTxt;
        private Visibility _visibilityTmp = Visibility.Collapsed;
        private string _appendTxt = string.Empty;
        /// <summary>
        /// Holds the option value from before the first unsaved live write, and null means there is
        /// nothing to roll back. Example: the option holds 5 and the user enters 7, then 9. The
        /// first write stores 5 here, ??= keeps it, and OnUndo puts 5 back.
        /// </summary>
        private int? _committedIndex;

        protected override void OnLoad()
        {
            _opt = Option as GroupProperty;
        }

        protected override void OnUndo()
        {

            if (_opt == null) return;

            // The pre-edit value is restored first, so the rest of OnUndo reads the rolled-back
            // index.
            if (_committedIndex.HasValue)
                _opt.TmpIndex.Value = _committedIndex.Value;

            var mode =  (GroupProperty.TmpModeEnum)_opt.TmpMode.Value;
            switch (mode)
            {
                case GroupProperty.TmpModeEnum.Off:
                // Unknown mode values share the Off branch, which hides the index field and clears
                // its caption.
                default:
                    _appendTxt=string.Empty;
                    TmpIndexTxt = string.Empty;
                    VisibilityTmp = Visibility.Collapsed;
                    break;

                case GroupProperty.TmpModeEnum.Modbus_constant:
                    _appendTxt=string.Empty;
                    TmpIndexTxt = "Modbus address";
                    VisibilityTmp = Visibility.Visible;
                    break;
            
                case GroupProperty.TmpModeEnum.Modbus_simple_offset:
                    _appendTxt="*";
                    TmpIndexTxt = "Map offset addressing index";
                    VisibilityTmp = Visibility.Visible;
                    break;

                case GroupProperty.TmpModeEnum.Modbus_expanded_offset:
                    _appendTxt= string.Empty;
                    TmpIndexTxt = "Modbus address";
                    VisibilityTmp = Visibility.Visible;
                    break;
            }
            // Assigning through the setter may write to the option and set _committedIndex again,
            // so the marker is cleared only afterwards.
            TmpIndex = _opt.TmpIndex.Value;
            _committedIndex = null;
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;
            // This goes through the setter, so when _pvm is present the default is also written
            // into the option at once.
            TmpIndex = _opt.TmpIndex.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Panels whose view model is of another type are ignored.
            if (gp.GetViewModel() is not UcGroupViewModel vm) return;
            TmpIndex= vm.TmpIndex;
        }

        protected override void OnSave()
        {
            if (_opt == null) return;

            _opt.TmpIndex.Value = TmpIndex;
            // The saved value becomes the baseline, so a later undo does not roll back past it.
            _committedIndex = null;
        }

        #region Properties

        public int TmpIndex
        {
            get => _tmpIndex;
            set
            {
                if (_tmpIndex != value)
                {
                    _tmpIndex = value;
                    OnPropertyChanged(nameof(TmpIndex));
                
                    if (_opt != null)
                    {
                        // The address helper is updated on every change, even when _pvm is null.
                        AddressHelper.SetModbusAddress(TmpIndex, _opt.Identifier.OwnerId, _mvm);
                        if (_pvm != null)
                        {
                            _committedIndex ??= _opt.TmpIndex.Value;
                            _opt.TmpIndex.Value = TmpIndex;
                            _pvm.LoadAddress(_opt.Identifier.OwnerId);
                        }
                    }
                }
            }
        }

        
        public string TmpModeTxt { get => _tmpModeTxt; set => SetClassField(ref _tmpModeTxt, value, nameof(TmpModeTxt)); }
        public string TmpIndexTxt { get => _tmpIndexTxt; set => SetClassField(ref _tmpIndexTxt, value, nameof(TmpIndexTxt)); }

        public Visibility VisibilityTmp
        {
            get => _visibilityTmp;
            set
            {
                if (_visibilityTmp == value) return;
                _visibilityTmp = value;
                OnPropertyChanged(nameof(VisibilityTmp));
            }
        }

        #endregion
    }
}
