/*
 * Backs the panel that adds configurations, groups, trends and variables under the node selected
 * in the driver tree held by `_mainViewModel`. Showing a box recomputes its defaults, such as a
 * numbered name or the list of allowed variable types. Changing a selected group type or variable
 * type cascades into the category list, the panel visibilities and the suggested name, label and
 * address. The `New*` methods build model objects from the current field values and the
 * selection's ancestor configuration or group. Each passes them as a list to
 * `CreateNewDriverElement`, which hands them to `_mainViewModel.CreateNewElementDriver`.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using TextKeys = FENTATIA.Localization.Keys.Windows.Modbus.DriverEditorWindow;

#endregion

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew
{
    /// <summary>
    /// Every input value here is recomputed from the live tree selection rather than cached.
    /// `NodeData`, `ParentConfig` and `ParentGroup` are read on each access, so the results follow
    /// whatever `_mainViewModel` currently has selected.
    /// </summary>
    public class UcPanelTreeNewViewModel : UcPanelViewModelBase
    {
        #region Properties and fields - Public

        private System.Windows.Input.ICommand _addConfiguration;
        private System.Windows.Input.ICommand _addGroup;
        private System.Windows.Input.ICommand _addTrend;
        private System.Windows.Input.ICommand _addVariable;

        private System.Windows.Visibility _boxNewConfigurationVisibility;

        private System.Windows.Visibility _boxNewGroupVisibility;

        private System.Windows.Visibility _boxNewTrendVisibility;

        private System.Windows.Visibility _boxNewVariableVisibility;

        private System.Windows.Visibility _pnlVariableLabelVisibility;

        /// <summary>
        /// Starts collapsed so the system-variable picker is hidden until a System variable type is
        /// chosen in `AddVariableTypeSelectedItem`.
        /// </summary>
        private System.Windows.Visibility _pnlVariableListVisibility = System.Windows.Visibility.Collapsed;

        private System.Windows.Visibility _pnlVariableNumberOfVariablesVisibility;

        private string _configurationName;

        private string _groupName;

        private string _trendName;

        private string _addVariableName;

        private string _addVariableLabel;

        /// <summary>
        /// Same default that `InitData` restores; `GetNewVariableElement` parses it through
        /// `AddressHexSet`, and the duplicate checks compare it against each existing variable's
        /// `AddressHexGet()` string.
        /// </summary>
        private string _addVariableAddress = "0000";

        private AsyncObservableCollection<PanelInputItem> _addGroupTypeSource;

        private PanelInputItem _addGroupTypeSelectedItem;

        private System.Windows.Visibility _groupCategoryVisibility;

        private AsyncObservableCollection<PanelInputItem> _addGroupCategorySource;

        private PanelInputItem _addGroupCategorySelectedItem;

        private AsyncObservableCollection<PanelInputItem> _addVariableTypeSource;

        private PanelInputItem _addVariableTypeSelectedItem;

        private AsyncObservableCollection<PanelInputItem> _addVariablesListSource;

        private PanelInputItem _addVariablesListSelectedItem;

        private bool _addVariablesListIsEnabled = true;

        /// <summary>
        /// A user-entered count, but `GetNewVariablesList` overwrites it with 16 or 1 before
        /// creating digital variables, and `SetDigitalNameAndLabel` reads it to decide whether
        /// labels get a number suffix.
        /// </summary>
        private int _numberOfVariables = 1;

        private AsyncObservableCollection<PanelInputItem> _varTypeSource;

        /// <summary>
        /// Holds the data width used for a new digital variable when it is the first in its
        /// bitfield; later bits copy the width of the existing siblings instead.
        /// </summary>
        private PanelInputItem _varTypeSelectedItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Collections must exist before `InitData` runs, because `InitData` and the update methods
        /// it calls clear and refill them rather than creating them.
        /// </summary>
        public UcPanelTreeNewViewModel()
        {
            AddGroupTypeSource = new AsyncObservableCollection<PanelInputItem>();
            AddGroupCategorySource = new AsyncObservableCollection<PanelInputItem>();

            AddVariableTypeSource = new AsyncObservableCollection<PanelInputItem>();
            AddVariablesListSource = new AsyncObservableCollection<PanelInputItem>();

            // Each command object receives this view model; the commands are created once here and
            // the setters never replace them afterwards.
            AddConfiguration = new TreeNewConfigurationCommand(this);
            AddGroup = new TreeNewGroupCommand(this);
            AddTrend = new TreeNewTrendCommand(this);
            AddVariable = new TreeNewVariableCommand(this);

            // One entry per `VARTYPE` value, with the enum's numeric value as `Id` so that
            // `GetNewDigitalElement` can cast it back.
            VarTypeSource = new AsyncObservableCollection<PanelInputItem>();

            foreach (VARTYPE list in Enum<VARTYPE>.EnumToList())
            {
                VarTypeSource.Add(new PanelInputItem { Id = (int)list, Key = list.ToString(), Label = list.ToString(), IsChecked = false });
            }

            // Indexing element 0 requires `VARTYPE` to have at least one value; otherwise the
            // constructor throws here.
            VarTypeSelectedItem = VarTypeSource[0];

            // Runs the same reset used later, so the panel starts with cleared names, a default
            // address and filled group-type and system-variable lists.
            InitData();
        }

        #endregion

        #region Interface properties

        /// <summary>
        /// The setter is private, so the four command instances are fixed after construction; the
        /// equality guard only avoids a redundant change notification.
        /// </summary>
        public System.Windows.Input.ICommand AddConfiguration
        {
            get => _addConfiguration;
            private set
            {
                if (Equals(_addConfiguration, value))
                {
                    return;
                }
                _addConfiguration = value;
                OnPropertyChanged(nameof(AddConfiguration));
            }
        }

        public System.Windows.Input.ICommand AddGroup
        {
            get => _addGroup;
            private set
            {
                if (Equals(_addGroup, value))
                {
                    return;
                }
                _addGroup = value;
                OnPropertyChanged(nameof(AddGroup));
            }
        }

        public System.Windows.Input.ICommand AddTrend
        {
            get => _addTrend;
            private set
            {
                if (Equals(_addTrend, value))
                {
                    return;
                }
                _addTrend = value;
                OnPropertyChanged(nameof(AddTrend));
            }
        }

        public System.Windows.Input.ICommand AddVariable
        {
            get => _addVariable;
            private set
            {
                if (Equals(_addVariable, value))
                {
                    return;
                }
                _addVariable = value;
                OnPropertyChanged(nameof(AddVariable));
            }
        }

        /// <summary>
        /// Any change, hiding the box as well as showing it, regenerates the default name, so the
        /// name a user typed is overwritten each time the box toggles.
        /// </summary>
        public System.Windows.Visibility BoxNewConfigurationVisibility
        {
            get => _boxNewConfigurationVisibility;
            set
            {
                if (_boxNewConfigurationVisibility != value)
                {
                    _boxNewConfigurationVisibility = value;
                    OnPropertyChanged(nameof(BoxNewConfigurationVisibility));
                    GenerateElementName(DriverItemFamilies.Configuration);
                }
            }
        }

        /// <summary>
        /// Same pattern as the configuration box: a change of visibility recomputes `GroupName`
        /// from the ancestor configuration's group count.
        /// </summary>
        public System.Windows.Visibility BoxNewGroupVisibility
        {
            get => _boxNewGroupVisibility;
            set
            {
                if (_boxNewGroupVisibility != value)
                {
                    _boxNewGroupVisibility = value;
                    OnPropertyChanged(nameof(BoxNewGroupVisibility));
                    GenerateElementName(DriverItemFamilies.Group);
                }
            }
        }

        /// <summary>
        /// Same pattern again: a change of visibility recomputes `TrendName` from the ancestor
        /// configuration's trend count.
        /// </summary>
        public System.Windows.Visibility BoxNewTrendVisibility
        {
            get => _boxNewTrendVisibility;
            set
            {
                if (_boxNewTrendVisibility != value)
                {
                    _boxNewTrendVisibility = value;
                    OnPropertyChanged(nameof(BoxNewTrendVisibility));
                    GenerateElementName(DriverItemFamilies.Trend);
                }
            }
        }

        /// <summary>
        /// Unlike the other boxes, this one generates no name itself; opening it rebuilds the
        /// variable type list, and selecting that list's first entry in turn drives the name and
        /// label suggestion.
        /// </summary>
        public System.Windows.Visibility BoxNewVariableVisibility
        {
            get => _boxNewVariableVisibility;
            set
            {
                if (_boxNewVariableVisibility == value)
                {
                    return;
                }
                // Refreshing before the visibility notification means the list already matches the
                // currently selected group when the box appears.
                if (value == Visibility.Visible)
                {
                    UpdateAddVariableTypeSource(); //always update source when control opens
                }
                if (_boxNewVariableVisibility != value)
                {
                    _boxNewVariableVisibility = value;
                    OnPropertyChanged(nameof(BoxNewVariableVisibility));
                }
            }
        }

        public System.Windows.Visibility PnlVariableLabelVisibility
        {
            get => _pnlVariableLabelVisibility;
            set
            {
                if (_pnlVariableLabelVisibility == value)
                {
                    return;
                }
                _pnlVariableLabelVisibility = value;
                OnPropertyChanged(nameof(PnlVariableLabelVisibility));
            }
        }

        public System.Windows.Visibility PnlVariableListVisibility
        {
            get => _pnlVariableListVisibility;
            set
            {
                if (_pnlVariableListVisibility != value)
                {
                    _pnlVariableListVisibility = value;
                    OnPropertyChanged(nameof(PnlVariableListVisibility));
                }
            }
        }

        public System.Windows.Visibility PnlVariableNumberOfVariablesVisibility
        {
            get => _pnlVariableNumberOfVariablesVisibility;
            set
            {
                if (_pnlVariableNumberOfVariablesVisibility == value)
                {
                    return;
                }
                _pnlVariableNumberOfVariablesVisibility = value;
                OnPropertyChanged(nameof(PnlVariableNumberOfVariablesVisibility));
            }
        }

        public string ConfigurationName
        {
            get => _configurationName;
            set
            {
                if (string.Equals(_configurationName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _configurationName = value;
                OnPropertyChanged(nameof(ConfigurationName));
            }
        }

        public string GroupName
        {
            get => _groupName;
            set
            {
                if (string.Equals(_groupName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _groupName = value;
                OnPropertyChanged(nameof(GroupName));
            }
        }

        public string TrendName
        {
            get => _trendName;
            set
            {
                if (string.Equals(_trendName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _trendName = value;
                OnPropertyChanged(nameof(TrendName));
            }
        }

        /// <summary>
        /// Read from the installation singleton on every access rather than cached;
        /// `UpdateAddGroupTypeSource` uses it to decide whether Energy and OEM group types are
        /// offered.
        /// </summary>
        public bool IsTestMode => Installation.GetInstance().IsTestMode;

        public AsyncObservableCollection<PanelInputItem> AddGroupTypeSource
        {
            get => _addGroupTypeSource;
            set
            {
                if (Equals(_addGroupTypeSource, value))
                {
                    return;
                }
                _addGroupTypeSource = value;
                OnPropertyChanged(nameof(AddGroupTypeSource));
            }
        }

        /// <summary>
        /// Uses reference equality, so assigning the same instance is ignored. A new instance
        /// rebuilds the category list through `UpdateAddGroupCategorySource`.
        /// </summary>
        public PanelInputItem AddGroupTypeSelectedItem
        {
            get => _addGroupTypeSelectedItem;
            set
            {
                if (_addGroupTypeSelectedItem == value)
                {
                    return;
                }
                _addGroupTypeSelectedItem = value;
                OnPropertyChanged(nameof(AddGroupTypeSelectedItem));
                // This cascade keeps the category selection consistent with the chosen group type.
                // `NewGroup` reads both selections without a null check.
                UpdateAddGroupCategorySource();
            }
        }

        public System.Windows.Visibility GroupCategoryVisibility
        {
            get => _groupCategoryVisibility;
            set
            {
                if (_groupCategoryVisibility == value)
                {
                    return;
                }
                _groupCategoryVisibility = value;
                OnPropertyChanged(nameof(GroupCategoryVisibility));
            }
        }

        public AsyncObservableCollection<PanelInputItem> AddGroupCategorySource
        {
            get => _addGroupCategorySource;
            set
            {
                if (Equals(_addGroupCategorySource, value))
                {
                    return;
                }
                _addGroupCategorySource = value;
                OnPropertyChanged(nameof(AddGroupCategorySource));
            }
        }

        public PanelInputItem AddGroupCategorySelectedItem
        {
            get => _addGroupCategorySelectedItem;
            set
            {
                if (Equals(_addGroupCategorySelectedItem, value))
                {
                    return;
                }
                _addGroupCategorySelectedItem = value;
                OnPropertyChanged(nameof(AddGroupCategorySelectedItem));
            }
        }

        public AsyncObservableCollection<PanelInputItem> AddVariableTypeSource
        {
            get => _addVariableTypeSource;
            set
            {
                if (Equals(_addVariableTypeSource, value))
                {
                    return;
                }
                _addVariableTypeSource = value;
                OnPropertyChanged(nameof(AddVariableTypeSource));
            }
        }

        /// <summary>
        /// Choosing a variable family decides which input panels are shown and recomputes the
        /// suggested name and label. Setting null only raises the notification and leaves the
        /// panels as they were.
        /// </summary>
        public PanelInputItem AddVariableTypeSelectedItem
        {
            get => _addVariableTypeSelectedItem;
            set
            {
                if (_addVariableTypeSelectedItem == value)
                {
                    return;
                }
                _addVariableTypeSelectedItem = value;
                OnPropertyChanged(nameof(AddVariableTypeSelectedItem));

                // Null happens when the type list is empty; without this guard the `Id`
                // comparisons below would dereference null.
                if (_addVariableTypeSelectedItem == null)
                {
                    return;
                }
                // Families that are typed in freely show only the label panel.
                // `CalculateVariableFields` runs before the visibility change so the fields
                // already hold suggestions.
                if (_addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.Generic ||
                    _addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.Control ||
                    _addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.Info ||
                    _addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.MultiState)
                {
                    CalculateVariableFields();
                    PnlVariableLabelVisibility = System.Windows.Visibility.Visible;
                    PnlVariableListVisibility = System.Windows.Visibility.Collapsed;
                    PnlVariableNumberOfVariablesVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (_addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.Digital)
                {
                    // Digital variables additionally show the number-of-variables panel, though
                    // `GetNewVariablesList` later overwrites that count.
                    CalculateVariableFields();
                    PnlVariableLabelVisibility = System.Windows.Visibility.Visible;
                    PnlVariableListVisibility = System.Windows.Visibility.Collapsed;
                    PnlVariableNumberOfVariablesVisibility = System.Windows.Visibility.Visible; 
                }
                else if (_addVariableTypeSelectedItem.Id == (int)VariableFamilyEnum.System)
                {
                    // System variables are picked from a list of predefined names instead of being
                    // typed, so the label panel is hidden and the list is rebuilt for the current
                    // group.
                    PnlVariableLabelVisibility = System.Windows.Visibility.Collapsed;
                    PnlVariableListVisibility = System.Windows.Visibility.Visible;
                    PnlVariableNumberOfVariablesVisibility = System.Windows.Visibility.Collapsed;
                    UpdateVariableList();
                }
                else
                {
                    // Any other family shows no input panel at all.
                    PnlVariableLabelVisibility = System.Windows.Visibility.Collapsed;
                    PnlVariableListVisibility = System.Windows.Visibility.Collapsed;
                    PnlVariableNumberOfVariablesVisibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public AsyncObservableCollection<PanelInputItem> AddVariablesListSource
        {
            get => _addVariablesListSource;
            set
            {
                if (Equals(_addVariablesListSource, value))
                {
                    return;
                }
                _addVariablesListSource = value;
                OnPropertyChanged(nameof(AddVariablesListSource));
            }
        }

        public PanelInputItem AddVariablesListSelectedItem
        {
            get => _addVariablesListSelectedItem;
            set
            {
                if (Equals(_addVariablesListSelectedItem, value))
                {
                    return;
                }
                _addVariablesListSelectedItem = value;
                OnPropertyChanged(nameof(AddVariablesListSelectedItem));
            }
        }

        /// <summary>
        /// Private setter: the name is never typed; only `CalculateVariableFields` sets it to the
        /// first free prefixed name.
        /// </summary>
        public string AddVariableName
        {
            get => _addVariableName;
            private set
            {
                if (string.Equals(_addVariableName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _addVariableName = value;
                OnPropertyChanged(nameof(AddVariableName));
            }
        }

        public string AddVariableLabel
        {
            get => _addVariableLabel;
            set
            {
                if (string.Equals(_addVariableLabel, value, StringComparison.Ordinal))
                {
                    return;
                }
                _addVariableLabel = value;
                OnPropertyChanged(nameof(AddVariableLabel));
            }
        }

        public string AddVariableAddress
        {
            get => _addVariableAddress;
            set
            {
                if (string.Equals(_addVariableAddress, value, StringComparison.Ordinal))
                {
                    return;
                }
                _addVariableAddress = value;
                OnPropertyChanged(nameof(AddVariableAddress));
            }
        }

        public bool AddVariablesListIsEnabled
        {
            get => _addVariablesListIsEnabled;
            set
            {
                if (_addVariablesListIsEnabled == value)
                {
                    return;
                }
                _addVariablesListIsEnabled = value;
                OnPropertyChanged(nameof(AddVariablesListIsEnabled));
            }
        }

        /// <summary>
        /// Not clamped; values below 1 make `SetDigitalNameAndLabel` use the bare label base.
        /// </summary>
        public int NumberOfVariables
        {
            get => _numberOfVariables;
            set
            {
                if (_numberOfVariables == value)
                {
                    return;
                }
                _numberOfVariables = value;
                OnPropertyChanged(nameof(NumberOfVariables));
            }
        }

        public AsyncObservableCollection<PanelInputItem> VarTypeSource
        {
            get => _varTypeSource;
            set
            {
                if (Equals(_varTypeSource, value))
                {
                    return;
                }
                _varTypeSource = value;
                OnPropertyChanged(nameof(VarTypeSource));
            }
        }

        /// <summary>
        /// Unlike the other selections, this one triggers no recalculation; it is read only when a
        /// new digital variable is built.
        /// </summary>
        public PanelInputItem VarTypeSelectedItem
        {
            get => _varTypeSelectedItem;
            set
            {
                if (Equals(_varTypeSelectedItem, value))
                {
                    return;
                }

                _varTypeSelectedItem = value;
                OnPropertyChanged(nameof(VarTypeSelectedItem));
            }
        }


        #endregion

        #region Methods - Public

        /// <summary>
        /// Resets the input fields and derives a starting Modbus address from the current
        /// selection. It then rebuilds the group-type list, the system-variable list and the name
        /// and label suggestions, in that order, because `CalculateVariableFields` reads the
        /// address set here.
        /// </summary>
        public void InitData()
        {
            ConfigurationName = string.Empty;
            GroupName = string.Empty;
            TrendName = string.Empty;
            AddVariableLabel = string.Empty;
            // Resetting the address first gives the fallback used when nothing is selected or the
            // selection yields no address.
            AddVariableAddress = "0000";

            // `_mainViewModel` may be null here (the null-conditional guards it); then the address
            // stays at the default.
            if (_mainViewModel?.SelectedTreeNodeItem != null)
            {
                if (_mainViewModel.SelectedTreeNodeItem.NodeData is DriverVar selectedDriverVar)
                {
                    if (selectedDriverVar.VarFamily == VariableFamilyEnum.Digital)
                    {
                        // When a digital variable is selected, the new variable takes the address
                        // of the first variable returned by `GetBitfieldVariables`, so a bit added
                        // next lands in that same register.
                        var availableBit = selectedDriverVar.GetBitfieldVariables().FirstOrDefault();
                        if (availableBit != null)
                        {
                            AddVariableAddress = availableBit.AddressHexGet();
                        }
                    }
                }
                else if (_mainViewModel.SelectedTreeNodeItem.NodeData is DriverGroup selectedDriverGroup)
                {
                    // For a selected group the address is one past the highest existing one. For
                    // example, variables at addresses 4 and 9 give 10, written through
                    // `AddressHexGet`. An empty group keeps the default.
                    var maxAddressVariable = selectedDriverGroup.VarList.OrderByDescending(v => v.Address).FirstOrDefault();
                    if (maxAddressVariable != null)
                    {
                        // A throwaway `DriverVar` is created only to format the incremented
                        // address through its `AddressHexGet`.
                        var next = new DriverVar { Address = maxAddressVariable.Address + 1 };
                        AddVariableAddress = next.AddressHexGet();
                    }
                }
            }

            // The type update selects the first group type, which cascades into the category list
            // through the `AddGroupTypeSelectedItem` setter.
            UpdateAddGroupTypeSource();
            UpdateVariableList();
            CalculateVariableFields();
        }

        /// <summary>
        /// Suggests a default name from the number of existing siblings plus one. For example, a
        /// driver with 2 configurations gets "Config 3". Names are not checked for uniqueness, so
        /// deleting an earlier element can produce a name already in use.
        /// </summary>
        public void GenerateElementName(DriverItemFamilies nodeFamily)
        {
            // Needs a selected driver and a selected node; otherwise the current name is left
            // unchanged.
            if (_mainViewModel == null || _mainViewModel.SelectedDriver == null || _mainViewModel.SelectedTreeNodeItem == null)
            {
                return;
            }

            switch (nodeFamily)
            {
                case DriverItemFamilies.Configuration:
                    {
                        // Configurations are counted on the selected driver, regardless of which
                        // node in it is selected.
                        var configCount = _mainViewModel.SelectedDriver.ConfigurationList.Count() + 1;
                        ConfigurationName = "Config " + configCount;
                        break;
                    }
                case DriverItemFamilies.Group:
                    {
                        // Groups and trends are counted in the configuration that is the ancestor
                        // of the selected node. If no such configuration exists, `GroupName` keeps
                        // its old value.
                        if (_mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode() is DriverConfiguration parent)
                        {
                            var configCount = parent.GroupList.Count() + 1;
                            GroupName = "Group " + configCount;
                        }

                        break;
                    }
                case DriverItemFamilies.Trend:
                    {
                        if (_mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode() is DriverConfiguration parent)
                        {
                            var configCount = parent.TrendList.Count() + 1;
                            TrendName = "Trend " + configCount;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Builds one configuration under the selected driver using the name currently in
        /// `ConfigurationName`; the `Parent` given here becomes the parent passed to
        /// `CreateNewElementDriver`.
        /// </summary>
        public void NewConfiguration()
        {
            if (_mainViewModel == null || _mainViewModel.SelectedTreeNodeItem == null)
            {
                return;
            }
            var newConfiguration = new DriverConfiguration
            {
                IdDriver = _mainViewModel.SelectedDriver.IdDriver,
                Name = ConfigurationName,
                Parent = _mainViewModel.SelectedDriver
            };

            CreateNewDriverElement(new List<DriverTreeNode>() { newConfiguration });
        }

        /// <summary>
        /// Builds one group inside the selected node's ancestor configuration. Both
        /// `AddGroupTypeSelectedItem` and `AddGroupCategorySelectedItem` must be non-null; their
        /// `Id`s are cast back to the enum values they were created from.
        /// </summary>
        public void NewGroup()
        {
            if (_mainViewModel == null || _mainViewModel.SelectedTreeNodeItem == null)
            {
                return;
            }

            // The ancestor configuration is looked up twice, once for its id and once for
            // `Parent`. If the selection has no ancestor configuration, the id lookup throws.
            var newGroup = new DriverGroup
            {
                IdDriver = _mainViewModel.SelectedDriver.IdDriver,
                IdDriverConfig = (_mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode()).IdDrvConfig,
                Name = GroupName,
                Category = (CategoryType)AddGroupCategorySelectedItem.Id,
                GroupType = (GroupType)AddGroupTypeSelectedItem.Id,
                Parent = _mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode()
            };

            CreateNewDriverElement(new List<DriverTreeNode>() { newGroup });
        }

        /// <summary>
        /// Same construction as `NewGroup` without type or category: a trend is attached to the
        /// selected node's ancestor configuration and named from `TrendName`.
        /// </summary>
        public void NewTrend()
        {
            if (_mainViewModel == null || _mainViewModel.SelectedTreeNodeItem == null)
            {
                return;
            }
            var newTrend = new DriverTrend()
            {
                IdDriver = _mainViewModel.SelectedDriver.IdDriver,
                IdDriverConfig = (_mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode()).IdDrvConfig,
                Name = TrendName,
                Parent = _mainViewModel.SelectedTreeNodeItem.NodeData.GetAncestorConfigNode()
            };

            CreateNewDriverElement(new List<DriverTreeNode>() { newTrend });
        }

        /// <summary>
        /// Returns false when no variable could be built, for example with no type selected, no
        /// parent group, or a full group. Otherwise it returns what `CreateNewElementDriver`
        /// reports.
        /// </summary>
        public bool NewVariable()
        {
            // Creating before recalculating matters: the new variables are then in the group's
            // list, so the next suggested name moves past them.
            var created = CreateNewDriverElement(GetNewVariablesList());
            
            //refresh
            CalculateVariableFields();
            return created;
        }

        /// <summary>
        /// Turns the current inputs into the variables to create. System variables take the picked
        /// list entry's key as name. Digital creates a batch of 16 for a fresh bitfield or a single
        /// bit otherwise. Every other family uses the suggested name and typed label.
        /// </summary>
        private List<DriverTreeNode> GetNewVariablesList()
        {
            List<DriverTreeNode> variablesListToSave = new List<DriverTreeNode>();

            // With no type selected the empty list makes `CreateNewDriverElement` return false.
            if (_addVariableTypeSelectedItem == null)
            {
                return variablesListToSave; //zero elements to create
            }
            var drvElementFamily = (VariableFamilyEnum)_addVariableTypeSelectedItem.Id;

            DriverVar newElement;
            if (drvElementFamily == VariableFamilyEnum.System)
            {
                // `AddVariablesListSelectedItem` must be non-null here; `UpdateVariableList` sets
                // it only when the list has entries.
                newElement = GetNewVariableElement(AddVariablesListSelectedItem.Key, AddVariablesListSelectedItem.Label);

                if (newElement != null && newElement.Name != "")
                {
                    variablesListToSave.Add(newElement);
                }
            }
            else if (drvElementFamily == VariableFamilyEnum.Digital)
            {
                // The count is forced here, and it also changes labelling: with 16,
                // `SetDigitalNameAndLabel` numbers each label; with 1 it uses the bare base text.
                NumberOfVariables = BitfieldVariableIsTheFirst() ? 16 : 1; //the first has 16 bits, inherited the rest
                for (var i = 0; i < NumberOfVariables; i++)
                {
                    // Each index is passed on so that the names and labels within the batch are
                    // offset and do not collide with each other.
                    newElement = GetNewDigitalElement(i);

                    // Elements rejected by the 64-entry limit come back null and are skipped, so a
                    // batch can be shorter than `NumberOfVariables`.
                    if (newElement != null && newElement.Name != "")
                    {
                        variablesListToSave.Add(newElement);
                    }
                }
            }
            else
            {
                newElement = GetNewVariableElement(AddVariableName, AddVariableLabel);

                if (newElement != null && newElement.Name != "")
                {
                    variablesListToSave.Add(newElement);
                }
            }

            return variablesListToSave;
        }

        /// <summary>
        /// Builds a probe element only to ask for its siblings. The result is true when there are
        /// none. It is false when siblings exist, and also when no probe could be built because the
        /// selection has no ancestor configuration or group.
        /// </summary>
        private bool BitfieldVariableIsTheFirst()
        {
            var drgVarlistPlusMe = GetNewVariableElement("digitvar")?.GetSiblings();
            return drgVarlistPlusMe != null && !drgVarlistPlusMe.Any();
        }

        /// <summary>
        /// Builds one digital bit variable at the current address. A first bit uses `varIdx` as its
        /// position and the chosen `VarTypeSelectedItem`. Later bits fill the lowest free position
        /// and copy width, bitfield label and read/write functions from the existing siblings.
        /// </summary>
        private DriverVar GetNewDigitalElement(int varIdx) //varIdx is taken into account when creating multiple vars
        {
            var newElement = GetNewVariableElement("digitvar");
            var drgVarlistPlusMe = newElement?.GetSiblings();

            // Null siblings mean the probe could not be created, or `GetSiblings` returned
            // nothing; the caller drops the null result.
            if (drgVarlistPlusMe == null)
            {
                return null;
            }

            newElement.DigitalPosition = varIdx;
            newElement.DigitalBitfieldLabel = "Bitfield";
            newElement.VarType = (VARTYPE)VarTypeSelectedItem.Id;

            if (drgVarlistPlusMe.Any())
            {
                var first = drgVarlistPlusMe.First();
                //inherit var and func from first
                var maxIdxOfDigitalVar = drgVarlistPlusMe.Last();
                // Finds gaps below the last sibling's position. For example, sibling positions 0,
                // 1 and 3 give the range 0..2, minus {0, 1}, leaving 2. With no gap, the position
                // becomes the sibling count: positions 0, 1 and 2 give 3.
                var bitfieldsAvailable = Enumerable.Range(0, maxIdxOfDigitalVar.DigitalPosition) //complementary 
                    .Except(drgVarlistPlusMe.Select(v => v.DigitalPosition)).ToList();
                newElement.DigitalPosition = bitfieldsAvailable.Any()
                    ? bitfieldsAvailable.First()
                    : drgVarlistPlusMe.Count();
                newElement.DigitalBitfieldLabel = drgVarlistPlusMe.ElementAt(0).DigitalBitfieldLabel; //same as others
                newElement.VarType = drgVarlistPlusMe.ElementAt(0).VarType; //same as others
                newElement.FuncR = first.FuncR;
                newElement.FuncW = first.FuncW;
            }

            // Any position chosen above can still be rejected there when the group is full.
            return SetDigitalNameAndLabel(newElement, varIdx);
        }

        /// <summary>
        /// Returns null when the current selection has no ancestor configuration or group. In that
        /// case nothing is created and the digital helpers treat it as "no siblings available".
        /// </summary>
        private DriverVar GetNewVariableElement(string varName = "", string varLabel = "")
        {
            if (ParentConfig == null)
            {
                return null;
            }
            if (ParentGroup == null)
            {
                 return null;
            }

            var newElement = new DriverVar
            {
                IdDriver = ParentConfig.IdDriver,
                IdDriverConfig = ParentConfig.IdDrvConfig,
                IdDriverGroup = ParentGroup.IdDriverGroup,
                Parent = ParentGroup,
                Name = varName,
                Label = varLabel,
            };
            // The address comes from the shared `AddVariableAddress` field, so every element built
            // in one batch gets the same register.
            newElement.AddressHexSet(AddVariableAddress);
            return newElement;
        }

        /// <summary>
        /// Fills in the label and the `digitvar` name of a digital variable, or returns null when
        /// the element has no parent group or the group cannot take this many more.
        /// </summary>
        private DriverVar SetDigitalNameAndLabel(DriverVar newElement, int varIdx)
        {
            if (newElement.Parent is not DriverGroup parentGroup)
            {
                return null;
            }
            // The check counts what the batch adds. For example, a group with 60 variables accepts
            // indices 0 to 3; index 4 reaches 64 and that element is dropped.
            if (parentGroup.VarList.Count + varIdx >= 64) //control available space, 64 max
            {
                return null;
            }

            var descBase = "Digital Var";
            if (!string.IsNullOrEmpty(AddVariableLabel))
            {
                descBase = AddVariableLabel;
            }

            // The label number comes from the first bit position not used at this address. With
            // positions 0 and 1 taken and `varIdx` 2, i is 2 and the label is "Digital Var 5" (2 +
            // 1 + 2).
            for (int i = 0; i < 64; i++)
            {
                if (parentGroup.VarList.All(v => !(v.DigitalPosition == i && v.AddressHexGet() == AddVariableAddress)))
                {   //no label must be repeated in questionary setup at the same address in the same group
                    if (NumberOfVariables <= 1)
                    {
                        newElement.Label = descBase;
                    }
                    else
                    {
                        newElement.Label = $"{descBase} {i + 1 + varIdx}";
                    }
                    break;
                }
            }

            // The name search looks only at existing variables, not at this batch. The batch index
            // is then added, so with digitvar1 to digitvar3 present, indices 0 and 1 become
            // digitvar4 and digitvar5.
            for (int i = 0; i < 64; i++)
            {
                var checkName = $"digitvar{i + 1}"; 
                if (parentGroup.VarList.All(v => v.Name != checkName))
                {
                    newElement.Name = $"digitvar{i + 1 + varIdx}";
                    break;
                }
            }

            return newElement;
        }

        /// <summary>
        /// All elements in the list are created under the first element's parent. Callers therefore
        /// must only pass lists whose elements share one parent, as each `New*` method here does.
        /// </summary>
        private bool CreateNewDriverElement(List<DriverTreeNode> drvElementList)
        {
            if (drvElementList == null)
            {
                return false;
            }
            if (drvElementList.Count == 0) //nothing to create
            {
                return false;
            }

            // `_mainViewModel` is not null-checked here. `NewVariable` reaches this line without
            // the guard the other `New*` methods have, so it relies on the list being empty when
            // there is no selection.
            return _mainViewModel.CreateNewElementDriver(drvElementList[0].Parent, drvElementList);
        }

        /// <summary>
        /// Rebuilds the variable families offered for the selected group's `GroupType`, then
        /// selects the first one. That triggers the panel and field updates in the
        /// `AddVariableTypeSelectedItem` setter.
        /// </summary>
        public void UpdateAddVariableTypeSource()
        {
            AddVariableTypeSource.Clear();
            // Starting from `Defective` makes "no group selected" and a defective group behave
            // alike: the list is left empty.
            var groupType = GroupType.Defective;

            var drvGroup = GetDriverGroup();
            if (drvGroup != null)
            {
                groupType = drvGroup.GroupType;
            }

            // Returning early also skips the final selection, so `AddVariableTypeSelectedItem`
            // keeps whatever item it held before the list was cleared.
            if (groupType is GroupType.Defective)
            {
                return;
            }

            switch (groupType)
            {
                case GroupType.Electric:
                case GroupType.Energy:
                case GroupType.DifferentialEnergyMeter:
                    {
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Generic, Key = VariableFamilyEnum.Generic.ToString(), Label = TextKeys.AddVariableTypeGenericVariable.Localize() });
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Info, Key = VariableFamilyEnum.Info.ToString(), Label = TextKeys.AddVariableTypeInfoVariable.Localize() }); 
                        break;
                    }
                case GroupType.InverterList:
                case GroupType.OemStatus:
                case GroupType.OemControl:
                    {
                        // Uses the Generic family but the key "Analogue";
                        // `CalculateVariableFields` checks that key to use the "Analogue Var"
                        // label base while keeping the "genvar" name prefix.
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Generic, Key = "Analogue", Label = TextKeys.AddVariableTypeAnalogueVariable.Localize() }); 
                        break;
                    }
                case GroupType.Questionary:
                    {
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Digital, Key = VariableFamilyEnum.Digital.ToString(), Label = TextKeys.AddVariableTypeDigitalVariable.Localize() });
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.MultiState, Key = VariableFamilyEnum.MultiState.ToString(), Label = TextKeys.AddVariableTypeMultiStateVariable.Localize() }); 
                        break;
                    }
                case GroupType.Answers:
                    {
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Digital, Key = VariableFamilyEnum.Digital.ToString(), Label = TextKeys.AddVariableTypeDigitalVariable.Localize() });
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.MultiState, Key = VariableFamilyEnum.MultiState.ToString(), Label = TextKeys.AddVariableTypeMultiStateVariable.Localize() });
                        break;
                    }
                default:
                    {
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.System, Key = VariableFamilyEnum.System.ToString(), Label = TextKeys.AddVariableTypeElectricVariable.Localize() });
                        AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Info, Key = VariableFamilyEnum.Info.ToString(), Label = TextKeys.AddVariableTypeInfoVariable.Localize() }); 
                        break;
                    }
            }
            
            // Control variables are added last for every group type except these four. For
            // example, a Questionary group offers Digital, MultiState, then Control.
            if (groupType != GroupType.Answers && groupType != GroupType.InverterList && groupType != GroupType.OemStatus && groupType != GroupType.OemControl)
            {
                AddVariableTypeSource.Add(new PanelInputItem { Id = (int)VariableFamilyEnum.Control, Key = VariableFamilyEnum.System.ToString(), Label = TextKeys.AddVariableTypeControlVariable.Localize() });
            }

            // Setting a new item runs the type setter's cascade, so the visible panels and the
            // suggested fields match the first entry.
            if (AddVariableTypeSource.Any())
            {
                AddVariableTypeSelectedItem = AddVariableTypeSource[0];
            }
        }

        /// <summary>
        /// Refills the system-variable picker with predefined variables from
        /// `_mainViewModel.SysElectricVarList` that the selected group does not already use. They
        /// are filtered by what the group type supports and sorted by name.
        /// </summary>
        private void UpdateVariableList()
        {
            List<SystemVariable> systemVarsList = new List<SystemVariable>();

            AddVariablesListSource.Clear();

            var drvGroup = GetDriverGroup();
            if (drvGroup != null)
            {
                // The name filter means a system variable can be added to a group only once; after
                // it is created, the next rebuild leaves it out.
                var usedVarNameLst = drvGroup.VarList.Select(v => v.Name);
                if (_mainViewModel.SysElectricVarList != null)
                {
                    systemVarsList = _mainViewModel.SysElectricVarList.Where(v => !usedVarNameLst.Contains(v.Name)).ToList();
                    // Phase filtering depends on group type. Three-phase lists keep variables
                    // flagged for three phases, single-phase lists keep those present in the
                    // group's `PhaseId`, differential meter lists keep DC ones, and sensor lists
                    // keep inverter ones. Any other group type keeps them all.
                    if (drvGroup.GroupType == GroupType.ThreePhaseList)
                    {
                        systemVarsList = systemVarsList.Where(v => v.ExistsInThreePhase).ToList();
                    }
                    else if (drvGroup.GroupType is GroupType.SingleL1List or GroupType.SingleL2List or GroupType.SingleL3List
                             or GroupType.SingleL1LiveList or GroupType.SingleL2LiveList)
                    {
                        systemVarsList = systemVarsList.Where(v => v.ExistsInPhase(drvGroup.PhaseId)).ToList();
                    }
                    else if (drvGroup.GroupType is GroupType.DifferentialEnergyMeterList)
                    {
                        systemVarsList = systemVarsList.Where(v => v.ExistsInDc).ToList();
                    }
                    else if (drvGroup.GroupType is GroupType.SensorList)
                    {
                        systemVarsList = systemVarsList.Where(v => v.ExistsInInverter).ToList();
                    }

                    systemVarsList = systemVarsList.OrderBy(v => v.Name).ToList();
                }
            }

            // The list stays empty when no group was found, so the loop, and its read of
            // `drvGroup.GroupType`, runs only with a group present.
            foreach (var sysVar in systemVarsList)
            {
                var cnt = 0;
                PanelInputItem addItem = new PanelInputItem() { Id = cnt++, Key = sysVar.Name };
                // Single-phase groups show the mono-phase caption, all others the three-phase
                // caption; the key is always the variable's name, which `GetNewVariablesList` uses
                // as the new variable's name.
                if (drvGroup.GroupType is GroupType.SingleL1List or GroupType.SingleL2List or GroupType.SingleL3List
                    or GroupType.SingleL1LiveList or GroupType.SingleL2LiveList)
                {
                    addItem.Label = sysVar.MonoPhaseLabel;
                }
                else
                {
                    addItem.Label = sysVar.ThreePhaseLabel;
                }
                
                AddVariablesListSource.Add(addItem);
            }

            // The enabled flag lets the view disable the picker when every applicable system
            // variable is already in the group.
            if (AddVariablesListSource.Any())
            {
                AddVariablesListSelectedItem = AddVariablesListSource[0];
                AddVariablesListIsEnabled = true;
            }
            else
            {
                AddVariablesListIsEnabled = false;
            }
        }

        /// <summary>
        /// Suggests a free name and label for the selected family in the selected group. Names use
        /// a family prefix numbered from 1, such as genvar3 when genvar1 and genvar2 exist. Labels
        /// use a family text with a number. Either stays empty when every slot up to the family's
        /// limit is taken.
        /// </summary>
        private void CalculateVariableFields(bool setLabel = true)
        {
            string varPrefix = String.Empty;
            string varDescBase = String.Empty;
            string suggestedName = string.Empty;
            string suggestedLabel = string.Empty;
            int maxSameVarType = 0;
            int maxTotalElements = 0;
            bool checkAvailableLabel = false;

            if (ParentGroup == null)
            {
                return; //no group, return
            }

            if (AddVariableTypeSelectedItem == null)
            {
                return; //impossible to determine the variable type, return
            }

            // Each family sets a name prefix, a label base and two limits: how many label slots to
            // search, and how many names to search. Any family not listed here leaves the prefix
            // empty, which clears both suggestions at the end.
            switch ((VariableFamilyEnum)AddVariableTypeSelectedItem.Id)
            {
                case VariableFamilyEnum.Generic:
                    {
                        // Only the label base differs for the Analogue entry; both branches share
                        // the "genvar" prefix and the limit of 25.
                        if (AddVariableTypeSelectedItem.Key == "Analogue")
                        {
                            varPrefix = "genvar";
                            varDescBase = "Analogue Var";
                            maxTotalElements = 25;
                            maxSameVarType = maxTotalElements;
                        }
                        else
                        {
                            varPrefix = "genvar";
                            varDescBase = "Generic Var";
                            maxTotalElements = 25;
                            maxSameVarType = maxTotalElements;
                        }
                        break;
                    }
                case VariableFamilyEnum.Control:
                    {
                        varPrefix = "ctrlvar";
                        varDescBase = "Control Var";
                        maxTotalElements = 25;
                        maxSameVarType = maxTotalElements;
                        break;
                    }
                case VariableFamilyEnum.Info:
                    {
                        varPrefix = "infovar";
                        varDescBase = "Info Var";
                        maxTotalElements = 25;
                        maxSameVarType = maxTotalElements;
                        break;
                    }
                case VariableFamilyEnum.Digital:
                    {
                        checkAvailableLabel = true;
                        varPrefix = "digitvar";
                        varDescBase = "Digital Var";
                        maxTotalElements = 64;
                        maxSameVarType = 16;

                        // The width of the first digital variable already at this address sets how
                        // many label positions are searched: 16 for BYTE, 32 for WORD, 64 for
                        // DWORD or any other type. With no digital variable there yet, the default
                        // of 16 applies.
                        var firstsInGroup = ParentGroup.VarList
                            .Where(v => v.VarFamily == VariableFamilyEnum.Digital && v.AddressHexGet() == AddVariableAddress).ToList();
                        if (firstsInGroup.Count > 0)
                        {
                            switch (firstsInGroup[0].VarType)
                            {
                                case VARTYPE.BYTE:
                                    maxSameVarType = 16;
                                    break;
                                case VARTYPE.WORD:
                                    maxSameVarType = 32;
                                    break;
                                case VARTYPE.DWORD:
                                    maxSameVarType = 64;
                                    break;
                                default:
                                    maxSameVarType = 64;
                                    break;
                            }
                        }
                        break;
                    }
                case VariableFamilyEnum.MultiState:
                    {
                        checkAvailableLabel = true;
                        varPrefix = "multivar";
                        varDescBase = "Multi-State Var";
                        maxTotalElements = 64;
                        maxSameVarType = maxTotalElements;
                        break;
                    }
            }

            // An empty prefix means no family matched, so the suggestions stay empty and are
            // written back as empty strings below.
            if (!string.IsNullOrEmpty(varPrefix))
            {
                var driverGroup = GetDriverGroup();
                if (driverGroup != null)
                {
                    // Digital and multi-state labels are numbered by the first bit position free
                    // at this address. Other families are numbered by the first `prefix{n}` name
                    // free at this address. The two searches can therefore give different numbers
                    // for the same group.
                    if (checkAvailableLabel)
                    {
                        for (var i = 0; i < maxSameVarType; i++)
                        {
                            if (driverGroup.VarList.All(v => !(v.DigitalPosition == i && v.AddressHexGet() == AddVariableAddress)))
                            {   //no label can be repeated in questionary setup at the same address in the same group
                                suggestedLabel = $"{varDescBase} {i + 1}";
                                // With a group selected rather than a variable, the label drops
                                // its number. For example, "Digital Var" instead of "Digital Var
                                // 1".
                                if (NodeData is DriverGroup)
                                {
                                    suggestedLabel = varDescBase;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (var i = 0; i < maxSameVarType; i++)
                        {
                            var checkName = $"{varPrefix}{i + 1}";
                            if (driverGroup.VarList.All(v => !(v.Name == checkName && v.AddressHexGet() == AddVariableAddress)))
                            {   //no name can be repeated in questionary setup at the same address in the same group
                                suggestedLabel = $"{varDescBase} {i + 1}";
                                break;
                            }
                        }
                    }

                    // The name search ignores addresses, so a name is never reused anywhere in the
                    // group even when the label search above allowed a repeated number.
                    for (var i = 0; i < maxTotalElements; i++) //anyway calculate suggestion for variable ID, different search from above
                    {
                        var checkName = $"{varPrefix}{i + 1}";
                        if (driverGroup.VarList.All(v => v.Name != checkName)) //anyway no variable name can be repeated
                        {
                            suggestedName = $"{varPrefix}{i + 1}";
                            break;
                        }
                    }
                }
            }

            // Every caller here uses the default, so the typed label is always replaced by the
            // suggestion; the name is updated unconditionally.
            if (setLabel)
            {
                AddVariableLabel = suggestedLabel;   
            }
            AddVariableName = suggestedName;
        }

        #endregion

        #region Methods - Private

        public DriverTreeNode NodeData => _mainViewModel?.SelectedTreeNodeItem?.NodeData; //base element we are dropping, a configuration, a group or a variable (a question)

        /// <summary>
        /// With no selection, the result is null.
        /// </summary>
        public DriverConfiguration ParentConfig => NodeData?.GetAncestorConfigNode(); //my father

        /// <summary>
        /// With no selection, the result is null.
        /// </summary>
        public DriverGroup ParentGroup => NodeData?.GetAncestorGroupNode(); //my father

        /// <summary>
        /// Returns the same value as `ParentGroup`, recomputed from the current selection on every
        /// call.
        /// </summary>
        private DriverGroup GetDriverGroup() //no need for replication
        {
            return ParentGroup;
        }

        /// <summary>
        /// Rebuilds the group-type choices, leaving out SensorList and Defective. It also hides
        /// Energy, OemStatus, DifferentialEnergyMeter and OemControl unless test mode is on, then
        /// ends with the first entry selected.
        /// </summary>
        private void UpdateAddGroupTypeSource()
        {
            AddGroupTypeSource.Clear();

            foreach (var grpType in Enum<GroupType>.EnumToList().Where(gt => gt != GroupType.SensorList && gt != GroupType.Defective))
            {   //avoid this ones
                // The test-mode check runs for each type, so switching `IsTestMode` takes effect
                // on the next `InitData` call.
                if (IsTestMode || (grpType != GroupType.Energy && grpType != GroupType.OemStatus && grpType != GroupType.DifferentialEnergyMeter && grpType != GroupType.OemControl))
                {   //energy and OEM group types only for test mode
                    AddGroupTypeSource.Add(new PanelInputItem { Id = (int)grpType, Key = grpType.ToString(), Label = grpType.GetDescription() });
                    // After the first add this selects entry 0, which rebuilds the categories.
                    // Later iterations assign that same instance, which the setter's reference
                    // check ignores.
                    if (AddGroupTypeSource.Any())
                    {
                        AddGroupTypeSelectedItem = AddGroupTypeSource[0]; 
                    }
                }
            }
        }

        /// <summary>
        /// Fills the category choices for the chosen group type and selects the entry at
        /// `selectedIdx`. Types with a single fixed category also hide the category box.
        /// </summary>
        private void UpdateAddGroupCategorySource()
        {
            if (AddGroupCategorySource == null)
            {
                return;
            }

            AddGroupCategorySource.Clear();

            var groupCategories = new List<CategoryType>();
            var selectedIdx = 0;

            // The box is shown by default and only the fixed-category branch collapses it, so
            // changing type back re-shows it.
            GroupCategoryVisibility = System.Windows.Visibility.Visible;
            if (AddGroupTypeSelectedItem != null)
            {
                // With no type selected the category list stays empty and the previous category
                // selection is not cleared.
                switch ((GroupType)AddGroupTypeSelectedItem.Id)
                {
                    case GroupType.Electric:
                        groupCategories.Add(CategoryType.Counter);
                        selectedIdx = 0;
                        break;
                    // Three-phase lists offer three categories and preselect the second. The loop
                    // below ends with DigitalInput selected.
                    case GroupType.ThreePhaseList:
                        {
                            groupCategories.Add(CategoryType.IssuerAlarm);
                            groupCategories.Add(CategoryType.DigitalInput);
                            groupCategories.Add(CategoryType.Counter);
                            selectedIdx = 1;
                            break;
                        }
                    // These types always get Counter. The box is hidden, so the user cannot change
                    // it, but `NewGroup` still reads the selection.
                    case GroupType.Questionary:
                    case GroupType.Answers:
                    case GroupType.InverterList:
                    case GroupType.Energy:
                    case GroupType.OemStatus:
                    case GroupType.DifferentialEnergyMeter:
                    case GroupType.OemControl:
                        {
                            groupCategories.Add(CategoryType.Counter);
                            GroupCategoryVisibility = Visibility.Collapsed;
                            selectedIdx = 0;
                            break;
                        }
                    default:
                        {
                            groupCategories.Add(CategoryType.IssuerAlarm);
                            groupCategories.Add(CategoryType.Counter);
                            selectedIdx = 1;
                            break;
                        }
                }
            }

            // The selection is attempted after each add. It succeeds only once the list reaches
            // `selectedIdx + 1` items. For example, the default branch adds IssuerAlarm (no item
            // at index 1 yet), then Counter, which becomes selected.
            foreach (var vt in groupCategories)
            {
                AddGroupCategorySource.Add(new PanelInputItem { Id = (int)vt, Key = vt.ToString(), Label = vt.ToString() });
                if (AddGroupCategorySource.ElementAtOrDefault(selectedIdx) != null)
                {
                    AddGroupCategorySelectedItem = AddGroupCategorySource[selectedIdx];
                }
            }
        }

        #endregion
    }
}
