/*
 * Wraps one discovered submaster or module as a bindable grid row, and each setter raises a change
 * notification only when it receives a different value. Several properties are derived rather than
 * stored. The firmware text and the tool maximum come from the part number and the raw revision,
 * the action visibility, icon and tooltip come from the current action number, and the
 * installation check reads whichever discovered model matches the submaster flag. Setters
 * therefore also notify the derived names that depend on them, so bound views re-read those too.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModuleDiscovery.Commands;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Interfaces;

using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;
namespace FENTATIA.UI.Controls.ModuleDiscovery
{
    public class DiscoveredItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Created only by the constructor that takes the parent view model; rows built with the
        /// parameterless constructor leave it null.
        /// </summary>
        private AddCurrentModuleCommand _addCurrentModule;
        public AddCurrentModuleCommand AddCurrentModule
        {
            get { return _addCurrentModule; }
            set
            {
                if (Equals(_addCurrentModule, value)) { return; }
                _addCurrentModule = value;
                OnPropertyChanged(nameof(AddCurrentModule));
            }
        }
        private ResetCurrentModuleLlpCommand _resetCurrentModuleLlp;
        public ResetCurrentModuleLlpCommand ResetCurrentModuleLlp
        {
            get { return _resetCurrentModuleLlp; }
            set
            {
                if (Equals(_resetCurrentModuleLlp, value)) { return; }
                _resetCurrentModuleLlp = value;
                OnPropertyChanged(nameof(ResetCurrentModuleLlp));
            }
        }
        /// <summary>
        /// Leaves both command properties null; GetCopy uses this constructor, so copies carry no
        /// commands.
        /// </summary>
        public DiscoveredItemViewModel() { }
        /// <summary>
        /// Each command receives both the parent view model and this row, so executing it can act
        /// on the row within its parent.
        /// </summary>
        public DiscoveredItemViewModel(UcModuleDiscoveryViewModel mdvm)
        {
            AddCurrentModule = new AddCurrentModuleCommand(mdvm, this);
            ResetCurrentModuleLlp = new ResetCurrentModuleLlpCommand(mdvm, this);
        }
        private String _rowId;
        public String RowId
        {
            get { return _rowId; }
            set
            {
                // String != compares by value, so assigning an equal string raises no
                // notification.
                if (_rowId != value)
                {
                    _rowId = value;
                    OnPropertyChanged(nameof(RowId));
                }
            }
        }

        private String _parentRowId;
        public String ParentRowId
        {
            get { return _parentRowId; }
            set
            {
                if (_parentRowId != value)
                {
                    _parentRowId = value;
                    OnPropertyChanged(nameof(ParentRowId));
                }
            }
        }

        private SinAddress _sin;
        public SinAddress Sin
        {
            get { return _sin; }
            set
            {
                if (_sin == value) { return; }
                _sin = value;
                OnPropertyChanged(nameof(Sin));
            }
        }

        private string _llp;
        public string Llp
        {
            get { return _llp; }
            set
            {
                if (_llp != value)
                {
                    _llp = value;
                    OnPropertyChanged(nameof(Llp));
                }
            }
        }

        private int _lane;
        public int Lane
        {
            get { return _lane; }
            set
            {
                if (_lane == value) { return; }
                _lane = value;
                OnPropertyChanged(nameof(Lane));
            }
        }

        private int _line;
        public int Line
        {
            get { return _line; }
            set
            {
                if (_line == value) { return; }
                _line = value;
                OnPropertyChanged(nameof(Line));
            }
        }

        private int _position;
        public int Position
        {
            get { return _position; }
            set
            {
                if (_position == value) { return; }
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        private Visibility _resetCurrentModuleLlpVisibility;
        public Visibility ResetCurrentModuleLlpVisibility
        {
            get { return _resetCurrentModuleLlpVisibility; }
            set
            {
                if (_resetCurrentModuleLlpVisibility != value)
                {
                    _resetCurrentModuleLlpVisibility = value;
                    OnPropertyChanged(nameof(ResetCurrentModuleLlpVisibility));
                }
            }
        }

        private string _submasterPartNumber;
        public string SubmasterPartNumber
        {
            get { return _submasterPartNumber; }
            set
            {
                if (_submasterPartNumber != value)
                {
                    _submasterPartNumber = value;
                    OnPropertyChanged(nameof(SubmasterPartNumber));
                }
            }
        }

        private String _partNumber;
        public String PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (_partNumber != value)
                {
                    _partNumber = value;
                    // ModuleMaxFwRevisionInTool and FwRevision are both computed from PartNumber,
                    // so their bindings are told to refresh along with PartNumber itself.
                    OnPropertyChanged(nameof(ModuleMaxFwRevisionInTool));
                    OnPropertyChanged(nameof(FwRevision));
                    OnPropertyChanged(nameof(PartNumber));
                }
            }
        }

        private string _fwRevision;
        /// <summary>
        /// Filled with the raw revision and the tool maximum: a raw "1.2.3" with tool maximum M
        /// reads "rev. 1.2.3 (M)".
        /// </summary>
        private const string fwRevFormat = "rev. {0} ({1})";
        private const string fwRevZero = "rev. 0";

        /// <summary>
        /// The getter returns display text while the setter stores the raw value, so reading
        /// FwRevision and writing it back would store already formatted text; GetCopy copies
        /// _fwRevision instead, which avoids wrapping the text twice.
        /// </summary>
        public string FwRevision
        {
            get
            {
                // An all-zero revision is shown as "rev. 0" without the tool maximum, so the
                // part-number lookup is skipped for it.
                if (_fwRevision == "0.0.0")
                    return fwRevZero;

                return string.Format(fwRevFormat, _fwRevision, ModuleMaxFwRevisionInTool);
            }
            set
            {
                if (_fwRevision != value)
                {
                    _fwRevision = value;
                    OnPropertyChanged(nameof(FwRevision));
                }
            }
        }

        /// <summary>
        /// Recomputed on every read from the current PartNumber through the FactoryModule lookup;
        /// nothing is cached and there is no setter, so its change is signalled from PartNumber's
        /// setter.
        /// </summary>
        public string ModuleMaxFwRevisionInTool
        {
            get
            {
                return FactoryModule.GetModuleMaxFwRevision(PartNumber.ToModelString());
            }
        }

        private String _imagePath;
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged(nameof(ImagePath));
                }
            }
        }

        private Boolean _isSubMaster;
        public Boolean IsSubmaster
        {
            get { return _isSubMaster; }
            set
            {
                if (_isSubMaster != value)
                {
                    _isSubMaster = value;
                    // IsSubmaster decides whether SubMasterModel or ModuleModel is checked, so the
                    // installation flag can change with it.
                    OnPropertyChanged(nameof(IsLocationAddedInInstallation));
                    OnPropertyChanged(nameof(IsSubmaster));
                    OnPropertyChanged(nameof(IsRowDisable));
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Reads the stored field, so it reflects the value after the "NONE" override in the
        /// ActionNumber setter, not the value that was passed in.
        /// </summary>
        public bool IsRowDisable
        {
            get
            {
                return _actionNumber == AvailableActionNumber.RowActNonVisible;
            }
        }

        private AvailableActionNumber _actionNumber;
        public AvailableActionNumber ActionNumber
        {
            get { return _actionNumber; }
            set
            {
                // The change test compares the incoming value, not the value that will be stored:
                // with PartNumber "NONE", setting RowActAdd still stores RowActNonVisible and
                // raises every notification below.
                if (_actionNumber != value)
                {
                    // A part number of exactly "NONE" forces the non-visible action whatever value
                    // is passed; PartNumber must be assigned before a differing ActionNumber,
                    // because Equals is called on it as an instance.
                    _actionNumber = PartNumber.Equals("NONE") ? AvailableActionNumber.RowActNonVisible : value;
                    OnPropertyChanged(nameof(ActionNumber));
                    OnPropertyChanged(nameof(ActionNumberVisibility));
                    OnPropertyChanged(nameof(ActionNumberSource));
                    OnPropertyChanged(nameof(ActionNumberTooltip));
                    OnPropertyChanged(nameof(IsRowDisable));
                    OnPropertyChanged(nameof(IsLocationAddedInInstallation));
                }
            }
        }

        /// <summary>
        /// Hidden only for RowActNonVisible and for any value outside the listed cases; Hidden
        /// rather than Collapsed keeps the cell's space in the layout.
        /// </summary>
        public Visibility ActionNumberVisibility
        {
            get
            {
                switch (_actionNumber)
                {
                    case AvailableActionNumber.RowActNonVisible:
                        return Visibility.Hidden;
                    case AvailableActionNumber.RowActAdd:
                        return Visibility.Visible;
                    case AvailableActionNumber.RowActChangeNetwork:
                        return Visibility.Visible;
                    case AvailableActionNumber.RowActLinkModule:
                        return Visibility.Visible;
                    case AvailableActionNumber.RowResetSinAddress:
                        return Visibility.Visible;
                    case AvailableActionNumber.RowReplaceModule:
                        return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Pack URIs into the UWP.UI assembly resources; RowActNonVisible shares the
        /// RowActChangeNetwork icon, and unlisted values fall back to the same image as
        /// RowResetSinAddress.
        /// </summary>
        public string ActionNumberSource
        {
            get
            {
                switch (_actionNumber)
                {
                    case AvailableActionNumber.RowActNonVisible:
                        return @"pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                    case AvailableActionNumber.RowActAdd:
                        return @"pack://application:,,,/UWP.UI;component/Resources/add.png";
                    case AvailableActionNumber.RowActChangeNetwork:
                        return @"pack://application:,,,/UWP.UI;component/Resources/discovermodules-32x32.png";
                    case AvailableActionNumber.RowActLinkModule:
                        return @"pack://application:,,,/UWP.UI;component/Resources/collegacompatibile.png";
                    case AvailableActionNumber.RowResetSinAddress:
                        return @"pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    case AvailableActionNumber.RowReplaceModule:
                        return @"pack://application:,,,/UWP.UI;component/Resources/applytoall.png";
                }
                return @"pack://application:,,,/UWP.UI;component/Resources/disable.png";
            }
        }

        /// <summary>
        /// Localized label matching the action icon; the text is empty for RowActNonVisible and for
        /// any unlisted value.
        /// </summary>
        public string ActionNumberTooltip
        {
            get
            {
                switch (_actionNumber)
                {
                    case AvailableActionNumber.RowActNonVisible:
                        return "";
                    case AvailableActionNumber.RowActAdd:
                        return UILabels.Add.Localize();
                    case AvailableActionNumber.RowActChangeNetwork:
                        return UILabels.ChooseNetworks.Localize();
                    case AvailableActionNumber.RowActLinkModule:
                        return UILabels.ConnectCompatible.Localize();
                    case AvailableActionNumber.RowResetSinAddress:
                        return UILabels.ResetSinAddress.Localize();
                    case AvailableActionNumber.RowReplaceModule:
                        return UILabels.ReplaceModule.Localize();
                }
                return "";
            }
        }

        private string _locationName;
        public String LocationName
        {
            get { return _locationName; }
            set
            {
                if (_locationName != value)
                {
                    _locationName = value;
                    OnPropertyChanged(nameof(LocationName));
                    OnPropertyChanged(nameof(IsLocationAddedInInstallation));
                }
            }
        }

        /// <summary>
        /// False only when the model matching IsSubmaster is present and its id is negative; a null
        /// model counts as added. For example, a submaster row whose SubMasterModel has SubMasterId
        /// -1 gives false even when ModuleModel holds a valid id, because the other model is never
        /// checked.
        /// </summary>
        public bool IsLocationAddedInInstallation
        {
            get
            {
                if (IsSubmaster)
                {
                    if (SubMasterModel != null && SubMasterModel.SubMasterId < 0) { return false; }
                }
                else
                {
                    if (ModuleModel != null && ModuleModel.ModuleId < 0) { return false; }
                }
                return true;
            }
        }

        /// <summary>
        /// Raises notifications by name, including "LocationId", "Network", "IdParent" and "Id",
        /// which have no property in this class, so bindings resolved on those paths re-read their
        /// values after a new element is bound.
        /// </summary>
        internal void SetNewBoundElement(IModule added)
        {
            OnPropertyChanged("LocationId");
            OnPropertyChanged(nameof(LocationName));
            OnPropertyChanged("Network");
            OnPropertyChanged(nameof(ImagePath));
            OnPropertyChanged("IdParent");
            OnPropertyChanged("Id");
        }

        private DiscoveredSubMasterModel _subMasterModel;
        public DiscoveredSubMasterModel SubMasterModel
        {
            get
            {
                return _subMasterModel;
            }
            set
            {
                // Compared with Equals, so a model that reports equality with the current one is
                // ignored and raises nothing.
                if (Equals(_subMasterModel, value)) { return; }
                _subMasterModel = value;
                // The installation flag reads this model while IsSubmaster is true, so it is
                // re-notified as well.
                OnPropertyChanged(nameof(IsLocationAddedInInstallation));
                OnPropertyChanged(nameof(SubMasterModel));
            }
        }

        private DiscoveredModuleModel _moduleModel;
        public DiscoveredModuleModel ModuleModel
        {
            get
            {
                return _moduleModel;
            }
            set
            {
                if (Equals(_moduleModel, value)) { return; }
                _moduleModel = value;
                // The installation flag reads this model while IsSubmaster is false.
                OnPropertyChanged(nameof(IsLocationAddedInInstallation));
                OnPropertyChanged(nameof(ModuleModel));
            }
        }

        /// <summary>
        /// Builds a detached row: identity, part, name, location, firmware and grid position are
        /// copied, while the commands, RowId, ParentRowId, ActionNumber, both discovered models,
        /// IsSubmaster, ImagePath, SubmasterPartNumber and the reset visibility keep their type
        /// defaults.
        /// </summary>
        public DiscoveredItemViewModel GetCopy()
        {
            return new DiscoveredItemViewModel
            {
                Sin = Sin,
                PartNumber = PartNumber,
                Name = Name,
                LocationName = LocationName,
                FwRevision = _fwRevision,
                Llp = Llp,
                Lane = Lane,
                Line = Line,
                Position = Position
            };
        }
    }
}
