/*
 * A row view model for a project tree. It wraps one model element: a location, a submaster
 * network, a module, a group or a signal. Each constructor assigns the owning
 * ProjectItemsViewModel and Element first, then fills the row ID and the three parent IDs, copies
 * the display fields, and hands kind-specific loading to RowHelper. Most setters only store the
 * value and raise OnPropertyChanged. Name, SinAsString, ModbusId, GroupEnable and SelectedPhase
 * also write back to the model, reload the editor, or call back into the owning view model, so
 * those objects must exist before these properties are assigned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.Components.LogStatus;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty;

namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// Item nella treeview
    /// </summary>
    public class ProjectItem : BaseViewModel
    {
        /// <summary>
        /// Backing field for IsRowCopied; it starts at 0 and is changed only through the property.
        /// </summary>
        private int _isRowCopied;

        // 0 is no copied row, 1 is a copied row, 
        public int IsRowCopied
        {
            get
            {
                return _isRowCopied;
            }
            set
            {
                // Every setter in this class returns early on an equal value, so bindings get no
                // change notification when nothing changed.
                if (_isRowCopied == value) return;
                _isRowCopied = value;
                OnPropertyChanged();
            }
        }

        #region Generic

        /// <summary>
        /// Starts empty rather than null, so a binding reads an empty label until one is assigned.
        /// </summary>
        private string _unitLabel = string.Empty;
        private ImageSource _icon;

        /// <summary>
        /// Icona della riga
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // The static Equals(object, object) treats two nulls as equal and does not throw
                // when the current icon is null.
                if (Equals(_icon , value)) return;
                _icon = value;
                OnPropertyChanged();
            }
        }

        private string _familyIndex;

        /// <summary>
        /// Index
        /// </summary>
        public string FamilyIndex
        {
            get
            {
                return _familyIndex;
            }
            set
            {
                // Ordinal comparison: values that differ only in case or culture rules count as
                // different and raise a notification.
                if (string.Equals(_familyIndex , value, StringComparison.Ordinal)) return;
                _familyIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Owning view model, assigned first in every constructor. The GroupEnable and
        /// SelectedPhase setters call into it, and the signal constructor passes it to
        /// RowHelper.LoadSignalProperties, so it must be set before any of those run.
        /// </summary>
        private ProjectItemsViewModel _vm;

        /// <summary>
        /// Etichetta unità
        /// </summary>
        public string UnitLabel
        {
            get
            {
                return _unitLabel;
            }
            set
            {
                if (string.Equals(_unitLabel , value, StringComparison.Ordinal)) return;
                _unitLabel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The wrapped model element of whatever kind. The Name setter writes through to it, which
        /// is why each constructor assigns Element before Name.
        /// </summary>
        private IElement _element;
        /// <summary>
        /// Elemento contenuto nella riga
        /// </summary>
        public IElement Element
        {
            get
            {
                return _element;
            }
            set
            {
                if (Equals(_element , value)) return;
                _element = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by the location constructor; it stays null on every other kind of row.
        /// </summary>
        private ILocation _location;
        /// <summary>
        /// Location
        /// </summary>
        public ILocation Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (Equals(_location , value)) return;
                _location = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by the submaster and module constructors. SinAsString checks it for null before
        /// reading the module's global property.
        /// </summary>
        private IModule _module;
        /// <summary>
        /// Module
        /// </summary>
        public IModule Module
        {
            get
            {
                return _module;
            }
            set
            {
                if (Equals(_module , value)) return;
                _module = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by the group constructor. ModbusId falls back to this group's TmpIndex when no
        /// Modbus settings are attached.
        /// </summary>
        private IGroup _group;
        /// <summary>
        /// Group
        /// </summary>
        public IGroup Group
        {
            get
            {
                return _group;
            }
            set
            {
                if (Equals(_group , value)) return;
                _group = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by the signal constructor; it stays null on every other kind of row.
        /// </summary>
        private ISignal _signal;
        /// <summary>
        /// Signal
        /// </summary>
        public ISignal Signal
        {
            get
            {
                return _signal;
            }
            set
            {
                if (Equals(_signal , value)) return;
                _signal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No constructor here assigns it, so it stays null until a caller sets it through the
        /// property.
        /// </summary>
        private SignalProperty _signalProperty;
        /// <summary>
        /// Signal Property
        /// </summary>
        public SignalProperty SignalProperty
        {
            get
            {
                return _signalProperty;
            }
            set
            {
                if (Equals(_signalProperty , value)) return;
                _signalProperty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Like SignalProperty, no constructor assigns it, so it stays null until set.
        /// </summary>
        private IOptionBase _advanceProperty;
        /// <summary>
        /// Signal Options
        /// </summary>
        public IOptionBase AdvanceProperty
        {
            get
            {
                return _advanceProperty;
            }
            set
            {
                if (Equals(_advanceProperty , value)) return;
                _advanceProperty = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kind flags are get-only and fixed by the constructor used: exactly one constructor sets
        /// each flag.
        /// </summary>
        public bool IsLocation { get; }
        /// <summary>
        /// A submaster row sets both IsSubmaster and IsModule, so code that tests IsModule also
        /// matches submasters.
        /// </summary>
        public bool IsSubmaster { get; }
        public bool IsModule { get; }
        public bool IsGroup { get; }
        public bool IsSignal { get; }
        /// <summary>
        /// Only stores the flag and notifies; nothing in this class acts on it.
        /// </summary>
        private bool _toBeRemoved;
        public bool ToBeRemoved
        {
            get
            {
                return _toBeRemoved;
            }
            set
            {
                if (_toBeRemoved == value) return;
                _toBeRemoved = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Public field, not a property, so assigning it raises no notification. When it is not
        /// null, the ModbusId setter writes the address into it instead of the group property.
        /// </summary>
        public ModbusComSettings ModbusSettingsProperty;
        /// <summary>
        /// Module, group and signal constructors set it true only when Element.Visibility equals
        /// Visibilities.Visible. Location rows leave it at false.
        /// </summary>
        private bool _isVisible;
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Location and submaster rows start expanded. A group row is expanded whenever GroupEnable
        /// turns true.
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Nullable, so the check box can show three states. It starts at false, not null.
        /// </summary>
        private bool? _isChecked = false;
        public bool? IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (Equals(_isChecked , value)) return;
                _isChecked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get Checked Status DefaultTrue
        /// </summary>
        public bool GetCheckedNotFalse()
        {
            // Treats the indeterminate (null) state as checked: null returns true, and true or
            // false return themselves.
            if (!IsChecked.HasValue) return true;
            return IsChecked.Value;
        }

        /// <summary>
        /// Get Checked Status if null return false
        /// </summary>
        public bool GetCheckedTrue()
        {
            // Treats the indeterminate (null) state as unchecked: null returns false, and true or
            // false return themselves.
            if (IsChecked.HasValue) return IsChecked.Value;
            return false;
        }

        /// <summary>
        /// Optional editor panel. The ModbusId and SinAsString setters call Reload on its view
        /// model when it is not null, so the panel reflects the new value.
        /// </summary>
        private IGlobalEditorPanel _editor;
        public IGlobalEditorPanel Editor
        {
            get
            {
                return _editor;
            }
            set
            {
                if (Equals(_editor , value)) return;
                _editor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copied from the element's ToolElement in each constructor, falling back to 0 when there
        /// is no ToolElement.
        /// </summary>
        private int _projectTreeOrder;
        public int ProjectTreeOrder
        {
            get
            {
                return _projectTreeOrder;
            }
            set
            {
                if (_projectTreeOrder == value) return;
                _projectTreeOrder = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled like ProjectTreeOrder: from ToolElement.ModuleNetworkOrder, or 0 when there is no
        /// ToolElement.
        /// </summary>
        private int _moduleNetworkOrder;
        public int ModuleNetworkOrder
        {
            get
            {
                return _moduleNetworkOrder;
            }
            set
            {
                if (_moduleNetworkOrder == value) return;
                _moduleNetworkOrder = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads the shared ObjectTypeManager.Instance on every access instead of caching it in a
        /// field.
        /// </summary>
        private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

        #endregion

        #region Locations
        /// <summary>
        /// Starts as an empty string; no constructor here assigns it.
        /// </summary>
        private string _path = string.Empty;
        /// <summary>
        /// Percorso locazione
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                if (string.Equals(_path , value, StringComparison.Ordinal)) return;
                _path = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed by default, and no constructor here changes it.
        /// </summary>
        private Visibility _visibilityLocationPathName = Visibility.Collapsed;
        /// <summary>
        /// Visibility Nome Percorso Locazione
        /// </summary>
        public Visibility VisibilityLocationPathName
        {
            get
            {
                return _visibilityLocationPathName;
            }
            set
            {
                if (_visibilityLocationPathName == value) return;
                _visibilityLocationPathName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed by default; only the signal constructor makes it Visible.
        /// </summary>
        private Visibility _visibilitySignal = Visibility.Collapsed;
        /// <summary>
        /// Visibility Signal Property
        /// </summary>
        public Visibility VisibilitySignal
        {
            get
            {
                return _visibilitySignal;
            }
            set
            {
                if (_visibilitySignal == value) return;
                _visibilitySignal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each constructor builds a new LogStatusViewModel over Element after Element is assigned.
        /// </summary>
        private LogStatusViewModel _logStatus;
        /// <summary>
        /// Property di LogStatus
        /// </summary>
        public LogStatusViewModel LogStatus
        {
            get
            {
                return _logStatus;
            }
            set
            {
                if (Equals(_logStatus , value)) return;
                _logStatus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the wrapped element's UId in every constructor.
        /// </summary>
        private int _rowId;
        /// <summary>
        /// Row Id
        /// </summary>
        public int RowId
        {
            get
            {
                return _rowId;
            }
            set
            {
                if (_rowId == value) return;
                _rowId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parent module ID. It falls back to the row's own ID when there is no parent, so a root
        /// row points at itself.
        /// </summary>
        private int _parModId;
        /// <summary>
        /// ParModId Id
        /// </summary>
        public int ParModId
        {
            get
            {
                return _parModId;
            }
            set
            {
                if (_parModId == value) return;
                _parModId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parent provider ID, with the same self-fallback rule as ParModId.
        /// </summary>
        private int _parProvId;
        /// <summary>
        /// ParProvId Id
        /// </summary>
        public int ParProvId
        {
            get
            {
                return _parProvId;
            }
            set
            {
                if (_parProvId == value) return;
                _parProvId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Parent location ID, with the same self-fallback rule as ParModId.
        /// </summary>
        private int _parLocId;
        /// <summary>
        /// ParLocId Id
        /// </summary>
        public int ParLocId
        {
            get
            {
                return _parLocId;
            }
            set
            {
                if (_parLocId == value) return;
                _parLocId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set only by the submaster and module constructors, from the module's NetFamily.
        /// </summary>
        private NetworkFamilies _netFamily;
        /// <summary>
        /// Famiglia della rete
        /// </summary>
        public NetworkFamilies NetFamily
        {
            get
            {
                return _netFamily;
            }
            set
            {
                if (_netFamily == value) return;
                _netFamily = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Locazione rappresentata sulla riga
        /// </summary>
        public ProjectItem(ILocation iLoc, ProjectItemsViewModel vm)
        {
            // _vm and Element come first because the Name assignment below writes through to
            // Element.Name.
            _vm = vm;
            Element = iLoc;
            Location = iLoc;
            IsLocation = true;

            RowId = iLoc.UId;
            // Example: a location with UId 5 and no ParentLoc gets RowId, ParModId, ParProvId and
            // ParLocId all equal to 5. With a parent of UId 2, the three parent IDs become 2.
            ParModId = iLoc.ParentLoc?.UId ?? RowId;
            ParProvId = ParLocId = ParModId;
            // DisableUndo is set before Name and Note are assigned, so the write of Name into
            // Element.Name happens with this flag already on.
            Element.DisableUndo = true;

            PartNumber = iLoc.GetPartNumber();
            FamilyIndex = iLoc.GetFamilyIndex();
            Name = iLoc.Name;
            Note = iLoc.Note;
            // The icon is looked up by the ToolElement index. Without a ToolElement, Icon stays
            // null.
            if (iLoc.ToolElement != null) Icon = ObjManager.GetLocationIconFromIndex(iLoc.ToolElement.Index);
            // Uses Location rather than iLoc; both refer to the same object at this point.
            ProjectTreeOrder = Location.ToolElement?.ProjectTreeOrder ?? 0;
            ModuleNetworkOrder = Location.ToolElement?.ModuleNetworkOrder ?? 0;

            // Created after all identity fields, with Element already set.
            LogStatus = new LogStatusViewModel(Element);
            IsExpanded = true;
        }

        /// <summary>
        /// Riga rappresenta una Submaster
        /// </summary>
        public ProjectItem(INet iSub, ProjectItemsViewModel vm)
        {
            // Same ordering rule as the location constructor: the view model and Element come
            // before any property that depends on them.
            _vm = vm;
            Element = iSub;
            Element.DisableUndo = true;
            Module = iSub;
            // A submaster is made its own parent module and its own provider. This changes the
            // model object, not just the row.
            Module.ParentMod = iSub;
            Module.Provider = iSub;
            IsSubmaster = true;
            IsModule = true;

            // Because of the self-assignment above, ParModId and ParProvId both equal RowId.
            // ParLocId takes the parent location's UId, or RowId when there is none.
            RowId = Module.UId;
            ParModId = Module.ParentMod?.UId ?? iSub.UId;
            ParProvId = Module.Provider?.UId ?? iSub.UId;
            ParLocId = Module.ParentLoc?.UId ?? RowId;
            NetFamily = Module.NetFamily;

            PartNumber = iSub.GetPartNumber();
            Name = Module.Name;
            Note = Module.Note;
            Icon = ObjManager.GetIconPath(Module);
            LogStatus = new LogStatusViewModel(Element);
            // Visible only when the element's Visibility equals Visibilities.Visible; any other
            // value gives false.
            IsVisible = Element.Visibility == Visibilities.Visible;
            ProjectTreeOrder = Module.ToolElement?.ProjectTreeOrder ?? 0;
            ModuleNetworkOrder = Module.ToolElement?.ModuleNetworkOrder ?? 0;

            // Runs after identity, name and icon are filled, so RowHelper sees a complete row;
            // this is where module-specific properties are loaded.
            RowHelper.LoadModuleProperties(this);

            IsExpanded = true;
            // Only submaster and module rows show the delete command; every other row keeps the
            // Collapsed default.
            VisibilityDeleteCommand = Visibility.Visible;
        }

        /// <summary>
        /// Riga rappresenta un modulo
        /// </summary>
        public ProjectItem(IModule iMod, IModule iSub, ProjectItemsViewModel vm)
        {
            _vm = vm;
            Element = iMod;
            Element.DisableUndo = true;
            Module = iMod;
            IsModule = true;

            RowId = iMod.UId;
            // Unlike the location and signal rows, a missing ParentMod or Provider falls back to
            // the submaster's UId, not the row's own. Example: a module with UId 40, no Provider,
            // under submaster 10 gets ParProvId 10.
            ParModId = Module.ParentMod?.UId ?? iSub.UId;
            ParProvId = Module.Provider?.UId ?? iSub.UId;
            ParLocId = Module.ParentLoc?.UId ?? RowId;
            NetFamily = iMod.NetFamily;

            PartNumber = iMod.GetPartNumber();
            Name = Module.Name;
            Note = Module.Note;
            Icon = ObjManager.GetIconPath(Module);
            LogStatus = new LogStatusViewModel(Element);
            IsVisible = Element.Visibility == Visibilities.Visible;
            ProjectTreeOrder = Module.ToolElement?.ProjectTreeOrder ?? 0;
            ModuleNetworkOrder = Module.ToolElement?.ModuleNetworkOrder ?? 0;

            // Same loading step as for submasters. This constructor does not set IsExpanded, so
            // module rows start collapsed.
            RowHelper.LoadModuleProperties(this);

            VisibilityDeleteCommand = Visibility.Visible;
        }

        /// <summary>
        /// Riga rappresenta un gruppo
        /// </summary>
        public ProjectItem(IGroup iGrp, ISignalProvider iProv, IModule iMod, ProjectItemsViewModel vm)
        {
            _vm = vm;
            Element = iGrp;
            Element.DisableUndo = true;
            Group = iGrp;
            IsGroup = true;
            // The model group is re-parented here: Provider becomes the module, and both ParentMod
            // and ParentLoc become the signal provider.
            Group.Provider = iMod;
            Group.ParentMod = iProv;
            Group.ParentLoc = iProv;

            RowId = Group.UId;
            // Parent IDs come straight from the arguments, with no null fallback, so iProv and
            // iMod must not be null. Example: provider 7, module 3 gives ParModId 7, ParProvId 3,
            // ParLocId 7.
            ParModId = iProv.UId;
            ParProvId = iMod.UId;
            ParLocId = ParModId;
            Name = Group.Name;
            Note = Group.Note;
            Icon = ObjManager.GetIconPath(Group);
            LogStatus = new LogStatusViewModel(Element);
            IsVisible = Element.Visibility == Visibilities.Visible;
            ProjectTreeOrder = Group.ToolElement?.ProjectTreeOrder ?? 0;
            ModuleNetworkOrder = Group.ToolElement?.ModuleNetworkOrder ?? 0;

            // RowHelper.LoadGroupProperties runs last, after Group, the IDs and the name are in
            // place. Group rows have no PartNumber assignment, so it stays empty.
            RowHelper.LoadGroupProperties(this);
        }

        /// <summary>
        /// Riga rappresenta un segnale
        /// </summary>
        public ProjectItem(ISignal iSig, ISignalProvider iPro, ProjectItemsViewModel vm)
        {
            _vm = vm;
            Element = iSig;
            Element.DisableUndo = true;
            Signal = iSig;
            IsSignal = true;

            RowId = Signal.UId;
            // Each missing parent falls back to the signal's own UId, as for locations.
            ParModId = Signal.ParentMod?.UId ?? RowId;
            ParProvId = Signal.Provider?.UId ?? RowId;
            ParLocId = Signal.ParentLoc?.UId ?? RowId;
            Name = Signal.Name;
            Note = Signal.Note;
            // The default is 0, so assigning -1 always runs the SelectedPhase setter, which calls
            // _vm.UpdateSignalVisibilityAccordingGroupEnableStatus. That is why _vm must already
            // be set here. IsGroup is false, so no group property is touched.
            SelectedPhase = -1;
            LogStatus = new LogStatusViewModel(Element);
            IsVisible = Element.Visibility == Visibilities.Visible;
            ProjectTreeOrder = Element.ToolElement?.ProjectTreeOrder ?? 0;
            ModuleNetworkOrder = Element.ToolElement?.ModuleNetworkOrder ?? 0;

            // Signal properties load before the icon, and the icon load receives true as its flag
            // argument.
            RowHelper.LoadSignalProperties(this, _vm);
            RowHelper.LoadIcon(this, true);
            // Only signal rows make the signal-property columns visible.
            VisibilitySignal = Visibility.Visible;
        }
        #endregion

        #region Tool

        private string _name;
        private string _note;
        private string _description;

        /// <summary>
        /// Nome elemento
        /// </summary>
        public string Name
        {
            // Setting Name stores the value, notifies, loads a default when the value is empty,
            // and then writes the current Name into Element.Name. Element must therefore be
            // non-null.
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged();
                    // For a null or empty name, RowHelper.LoadDefaultName is called. Element.Name
                    // below then receives whatever Name holds after that call.
                    if (string.IsNullOrEmpty(_name))
                    {
                        RowHelper.LoadDefaultName(this);
                    }
                    // Writes the getter's value rather than the incoming value, so any name set by
                    // LoadDefaultName reaches the model.
                    Element.Name = Name;
                }
            }
        }

        /// <summary>
        /// Note elemento
        /// </summary>
        public string Note
        {
            // Unlike Name, this setter only stores and notifies; it never writes to Element.
            get => _note;
            set
            {
                if (_note != value)
                {
                    _note = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Descrizione elemento
        /// </summary>
        public string Description
        {
            // Only stores and notifies; no constructor here assigns it.
            get
            {
                return _description;
            }
            set
            {
                if (string.Equals(_description , value, StringComparison.Ordinal)) return;
                _description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed for every row kind except submaster and module, whose constructors set it
        /// Visible.
        /// </summary>
        private Visibility _visibilityDeleteCommand = Visibility.Collapsed;
        /// <summary>
        /// Visibilità comando di cancellazione
        /// </summary>
        public Visibility VisibilityDeleteCommand
        {
            get
            {
                return _visibilityDeleteCommand;
            }
            set
            {
                if (_visibilityDeleteCommand == value) return;
                _visibilityDeleteCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Location, submaster and module constructors fill it from GetPartNumber. Group and signal
        /// rows keep the empty default.
        /// </summary>
        private string _partNumber = string.Empty;
        /// <summary>
        /// Part Number
        /// </summary>
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                if (string.Equals(_partNumber , value, StringComparison.Ordinal)) return;
                _partNumber = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts empty; this class assigns it only through the property.
        /// </summary>
        private string _varName = string.Empty;
        /// <summary>
        /// VarName signal
        /// </summary>
        public string VarName
        {
            get
            {
                return _varName;
            }
            set
            {
                if (string.Equals(_varName , value, StringComparison.Ordinal)) return;
                _varName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts empty; this class assigns it only through the property.
        /// </summary>
        private string _varType = string.Empty;
        /// <summary>
        /// VarType signal
        /// </summary>
        public string VarType
        {
            get
            {
                return _varType;
            }
            set
            {
                if (string.Equals(_varType , value, StringComparison.Ordinal)) return;
                _varType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts empty; this class assigns it only through the property.
        /// </summary>
        private string _varIndex = string.Empty;
        /// <summary>
        /// VarIndex signal
        /// </summary>
        public string VarIndex
        {
            get
            {
                return _varIndex;
            }
            set
            {
                if (string.Equals(_varIndex , value, StringComparison.Ordinal)) return;
                _varIndex = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Module

        /// <summary>
        /// Assigned directly by the SinAsString setter. The SinAsString and ModbusId/TcpIpAddress
        /// paths both feed the address text shown on the row.
        /// </summary>
        private string _addressTxt = string.Empty;
        /// <summary>
        /// AddressTxt signal
        /// </summary>
        public string AddressTxt
        {
            get
            {
                return _addressTxt;
            }
            set
            {
                if (string.Equals(_addressTxt , value, StringComparison.Ordinal)) return;
                _addressTxt = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text form of the module's Sin value. Setting it pushes the parsed number into the model.
        /// </summary>
        private string _sinAsString;
        /// <summary>
        /// Modbus Address Sin
        /// </summary>
        public string SinAsString
        {
            get => _sinAsString;
            set
            {
                if (_sinAsString != value)
                {
                    _sinAsString = value;
                    OnPropertyChanged();
                    // Without a module (group, signal or location rows), only AddressTxt is
                    // updated and the model is left alone.
                    if (Module != null)
                    {
                        // The "as" cast yields null when the module's global property is not a
                        // BaseSin, and then the Sin write is skipped.
                        var sin = Module.GetGlobalProperty() as BaseSin;
                        if (sin != null)
                        {
                            // SinHelper.GetInt converts the text to the integer stored in the
                            // model's Sin option.
                            sin.Sin.Value = SinHelper.GetInt(SinAsString);
                        }
                        // The editor reloads even when the cast above failed, as long as a module
                        // is present.
                        Editor?.GetViewModel().Reload();
                    }

                    // Runs for every change, module or not, so the address column always mirrors
                    // the text just entered.
                    AddressTxt = SinAsString;
                }
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _visibilityModbusRtu = Visibility.Collapsed;
        /// <summary>
        /// Visibilità del modello di comunicazione RTU
        /// </summary>
        public Visibility VisibilityModbusRtu
        {
            get
            {
                return _visibilityModbusRtu;
            }
            set
            {
                if (_visibilityModbusRtu == value) return;
                _visibilityModbusRtu = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _visibilityModbusTcpIp = Visibility.Collapsed;
        /// <summary>
        /// Visibilità del modello di comunicazione TCP/IP
        /// </summary>
        public Visibility VisibilityModbusTcpIp
        {
            get
            {
                return _visibilityModbusTcpIp;
            }
            set
            {
                if (_visibilityModbusTcpIp == value) return;
                _visibilityModbusTcpIp = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting it writes to the model, reloads the editor, and then rebuilds the address text.
        /// </summary>
        private int _modbusId;
        /// <summary>
        /// Modbus Address
        /// </summary>
        public int ModbusId
        {
            get => _modbusId;
            set
            {
                if (_modbusId != value)
                {
                    _modbusId = value;
                    OnPropertyChanged();
                    // Attached Modbus settings take priority. The group's TmpIndex is written only
                    // when ModbusSettingsProperty is null and the row wraps a group.
                    if (ModbusSettingsProperty != null)
                    {
                        ModbusSettingsProperty.Address.Value = ModbusId;
                    }
                    else if (Group != null)
                    {
                        // On a group row this writes the same number into the group property's
                        // TmpIndex.
                        Group.GetGroupProperty().TmpIndex.Value = ModbusId;
                    }
                    // Reload runs whether or not a model value was written, as long as an editor
                    // is attached.
                    Editor?.GetViewModel().Reload();
                    // The current ModbusId and TcpIpAddress are passed together with this row to
                    // AddressHelper.LoadAddressTxt. The TcpIpAddress setter makes the same call,
                    // so either change recomputes the address.
                    AddressHelper.LoadAddressTxt(ModbusId, TcpIpAddress, this);
                }
            }
        }

        /// <summary>
        /// Starts null; no constructor here assigns it.
        /// </summary>
        private string _tcpIpAddress;
        /// <summary>
        /// Indirizzo dell'elementi
        /// </summary>
        public string TcpIpAddress
        {
            get => _tcpIpAddress;
            set
            {
                if (_tcpIpAddress != value)
                {
                    _tcpIpAddress = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(_tcpIpAddress));
                    // Same call as in ModbusId, so changing either the ID or the IP address
                    // recomputes the address from both.
                    AddressHelper.LoadAddressTxt(ModbusId, TcpIpAddress, this);
                }
            }
        }

        /// <summary>
        /// Changing the status calls RowHelper.LoadAddressStatus with this row after notifying.
        /// </summary>
        private AddressStatusEnum _addressStatus;
        public AddressStatusEnum AddressStatus
        {
            get => _addressStatus;
            set
            {
                if (_addressStatus != value)
                {
                    _addressStatus = value;
                    OnPropertyChanged();
                    // Runs only when the status actually changed, because of the guard above.
                    RowHelper.LoadAddressStatus(this);
                }
            }
        }

        /// <summary>
        /// Starts null; this class assigns it only through the property.
        /// </summary>
        private ImageSource _addressStatusIcon;
        public ImageSource AddressStatusIcon
        {
            get
            {
                return _addressStatusIcon;
            }
            set
            {
                if (Equals(_addressStatusIcon , value)) return;
                _addressStatusIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _addressStatusVisibility = Visibility.Collapsed;
        /// <summary>
        /// Visibility Indirizzo Status
        /// </summary>
        public Visibility AddressStatusVisibility
        {
            get
            {
                return _addressStatusVisibility;
            }
            set
            {
                if (_addressStatusVisibility == value) return;
                _addressStatusVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts null; this class assigns it only through the property.
        /// </summary>
        private string _addressStatusTooltip;
        /// <summary>
        /// Tooltip Indirizzo Status
        /// </summary>
        public string AddressStatusTooltip
        {
            get
            {
                return _addressStatusTooltip;
            }
            set
            {
                if (string.Equals(_addressStatusTooltip , value, StringComparison.Ordinal)) return;
                _addressStatusTooltip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The serial settings here are plain strings that only store and notify. Unlike ModbusId,
        /// none of them writes back to the model.
        /// </summary>
        private string _selectedBaudRate;
        /// <summary>
        /// Selected Baud Rate
        /// </summary>
        public string SelectedBaudRate
        {
            get
            {
                return _selectedBaudRate;
            }
            set
            {
                if (string.Equals(_selectedBaudRate , value, StringComparison.Ordinal)) return;
                _selectedBaudRate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only; it writes nothing back to the model.
        /// </summary>
        private string _selectedDataLength;
        /// <summary>
        /// Selected Data Length
        /// </summary>
        public string SelectedDataLength
        {
            get
            {
                return _selectedDataLength;
            }
            set
            {
                if (string.Equals(_selectedDataLength , value, StringComparison.Ordinal)) return;
                _selectedDataLength = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only; it writes nothing back to the model.
        /// </summary>
        private string _selectedParity;
        /// <summary>
        /// Selected Parity
        /// </summary>
        public string SelectedParity
        {
            get
            {
                return _selectedParity;
            }
            set
            {
                if (string.Equals(_selectedParity , value, StringComparison.Ordinal)) return;
                _selectedParity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only; it writes nothing back to the model.
        /// </summary>
        private string _selectedStopBit;
        /// <summary>
        /// Selected Stop Bit
        /// </summary>
        public string SelectedStopBit
        {
            get
            {
                return _selectedStopBit;
            }
            set
            {
                if (string.Equals(_selectedStopBit , value, StringComparison.Ordinal)) return;
                _selectedStopBit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting it runs RowHelper.LoadCommandType with this row, then raises notifications for
        /// CmdType and for the three icon properties.
        /// </summary>
        private CmdEnum _cmdType;
        /// <summary>
        /// Command type
        /// </summary>
        public CmdEnum CmdType
        {
            get => _cmdType;
            set
            {
                if (_cmdType != value)
                {
                    _cmdType = value;
                    // The helper runs before any notification, so listeners see the row as it is
                    // after loading.
                    RowHelper.LoadCommandType(this);
                    OnPropertyChanged();
                    // Raised explicitly for all three icon properties after the helper finishes.
                    OnPropertyChanged(nameof(CmdIcon));
                    OnPropertyChanged(nameof(CmdIconVisibility));
                    OnPropertyChanged(nameof(CmdIconTooltip));
                }
            }
        }

        /// <summary>
        /// Starts null; nothing in this class assigns it.
        /// </summary>
        private ImageSource _cmdIcon;
        public ImageSource CmdIcon
        {
            get
            {
                return _cmdIcon;
            }
            set
            {
                if (Equals(_cmdIcon , value)) return;
                _cmdIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _cmdIconVisibility = Visibility.Collapsed;
        public Visibility CmdIconVisibility
        {
            get
            {
                return _cmdIconVisibility;
            }
            set
            {
                if (_cmdIconVisibility == value) return;
                _cmdIconVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts null; nothing in this class assigns it.
        /// </summary>
        private string _cmdIconTooltip;
        public string CmdIconTooltip
        {
            get
            {
                return _cmdIconTooltip;
            }
            set
            {
                if (string.Equals(_cmdIconTooltip , value, StringComparison.Ordinal)) return;
                _cmdIconTooltip = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts false and only stores and notifies; nothing here reads it.
        /// </summary>
        private bool _phaseShared = false;
        public bool PhaseShared
        {
            get
            {
                return _phaseShared;
            }
            set
            {
                if (_phaseShared == value) return;
                _phaseShared = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Group

        /// <summary>
        /// Enabling or disabling a group writes to the model, asks the owning view model to update
        /// signal visibility, and expands the row when enabled.
        /// </summary>
        private bool _groupEnable;
        /// <summary>
        /// Abilita il gruppo
        /// </summary>
        public bool GroupEnable
        {
            get => _groupEnable;
            set
            {
                if (_groupEnable != value)
                {
                    _groupEnable = value;
                    OnPropertyChanged();
                    // Only group rows have a Group, so the model write is guarded by IsGroup. On
                    // other rows only the local field changes.
                    if (IsGroup)
                    {
                        Group.GetGroupProperty().Enable.Value = _groupEnable;
                    }
                    // Called for every change, on any kind of row, so _vm must not be null.
                    _vm.UpdateSignalVisibilityAccordingGroupEnableStatus(this);
                    // Expands the row only on enable; disabling leaves IsExpanded as it was.
                    if (_groupEnable)
                    {
                        IsExpanded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _visibilityGroupEnable = Visibility.Collapsed;
        /// <summary>
        /// Visibility Group Enable
        /// </summary>
        public Visibility VisibilityGroupEnable
        {
            get
            {
                return _visibilityGroupEnable;
            }
            set
            {
                if (_visibilityGroupEnable == value) return;
                _visibilityGroupEnable = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only, with no model write-back. ModbusId, not this property, writes
        /// the group's TmpIndex.
        /// </summary>
        private int _groupTmpId;
        /// <summary>
        /// Numero temporizzazione
        /// </summary>
        public int GroupTmpId
        {
            get
            {
                return _groupTmpId;
            }
            set
            {
                if (_groupTmpId == value) return;
                _groupTmpId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only; the model's timing mode is not updated from here.
        /// </summary>
        private GroupProperty.TmpModeEnum _groupTmpMode;
        /// <summary>
        /// Modalità temporizzazione
        /// </summary>
        public GroupProperty.TmpModeEnum GroupTmpMode
        {
            get
            {
                return _groupTmpMode;
            }
            set
            {
                if (_groupTmpMode == value) return;
                _groupTmpMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores and notifies only; the model's TmpIndex is not updated from here.
        /// </summary>
        private int _groupTmpIndex;
        /// <summary>
        /// Indice temporizzazione
        /// </summary>
        public int GroupTmpIndex
        {
            get
            {
                return _groupTmpIndex;
            }
            set
            {
                if (_groupTmpIndex == value) return;
                _groupTmpIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting it writes the phase to the group property on group rows, then asks the owning
        /// view model to update signal visibility.
        /// </summary>
        private int _selectedPhase;
        /// <summary>
        /// Fase selezionata
        /// </summary>
        public int SelectedPhase
        {
            get => _selectedPhase;
            set
            {
                if (_selectedPhase != value)
                {
                    _selectedPhase = value;
                    OnPropertyChanged();
                    // Only group rows write the phase to the model. Signal rows, which set -1 in
                    // their constructor, skip this step.
                    if (IsGroup)
                    {
                        Group.GetGroupProperty().Phase.Value = _selectedPhase;
                    }
                    // Called for every change on every row kind, so _vm must be assigned before
                    // SelectedPhase is set.
                    _vm.UpdateSignalVisibilityAccordingGroupEnableStatus(this);
                }
            }
        }

        /// <summary>
        /// Collapsed by default; nothing in this class changes it.
        /// </summary>
        private Visibility _visibilitySelectablePhase = Visibility.Collapsed;
        /// <summary>
        /// Visibilità fasi selezionabili
        /// </summary>
        public Visibility VisibilitySelectablePhase
        {
            get
            {
                return _visibilitySelectablePhase;
            }
            set
            {
                if (_visibilitySelectablePhase == value) return;
                _visibilitySelectablePhase = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
