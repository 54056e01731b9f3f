/*
 * Copies the node selected in the driver tree, as a configuration, a group or a trend, a chosen
 * number of times under a new name. The control collapses all three copy boxes on start; when the
 * group box becomes visible, the view model rebuilds NewParentConfigurationSource from the
 * selected driver's configurations plus a trailing Id 0 entry for a new configuration, and
 * preselects the parent matching the selected node. Choosing the Id 0 entry shows the panel for
 * the new configuration's name. CopyConfiguration, CopyGroup and CopyTrend all go through
 * CopyDriverElement to the main view model's CopyElementDriver, and only group copies pass a
 * target parent and an address offset.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeCopy
{
    /// <summary>
    /// Description for PanelTreeCopy.
    /// </summary>
    public partial class UcPanelTreeCopy : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UcPanelTreeCopy"/> class.
        /// </summary>
        public UcPanelTreeCopy()
        {
            // InitializeComponent has to come first: the view model is the DataContext of grdMain,
            // which exists only once the XAML has loaded.
            this.InitializeComponent();

            // The three backing fields start at Visibility.Visible, the enum's default, so these
            // assignments are real changes that notify; starting the group box collapsed also
            // means its next switch to Visible triggers the rebuild of the parent list.
            this.ViewModel.BoxCopyConfigurationVisibility = Visibility.Collapsed;
            this.ViewModel.BoxCopyGroupVisibility = Visibility.Collapsed;
            this.ViewModel.BoxCopyTrendVisibility = Visibility.Collapsed;
        }

        public UcPanelTreeCopyViewModel ViewModel
        {
            get
            {
                // Null until grdMain's DataContext holds a UcPanelTreeCopyViewModel; the
                // constructor above needs the XAML to have set it.
                return this.grdMain.DataContext as UcPanelTreeCopyViewModel;
            }
        }

        #endregion

    }

    /// <summary>
    /// Description for UcPanelTreeCopyViewModel.
    /// </summary>
    public class UcPanelTreeCopyViewModel : UcPanelViewModelBase
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UcPanelTreeCopyViewModel" /> class.
        /// </summary>
        public UcPanelTreeCopyViewModel()
        {
            // Created before anything else so that UpdateNewParentConfigurationSource, reached
            // through the BoxCopyGroupVisibility setter, always has a list to clear and fill.
            this.NewParentConfigurationSource = new AsyncObservableCollection<PanelInputItem>();

            this.InitData();
            // Initialize Commands
            this.CopyData = new TreeCopyCommand(this);
        }

        #endregion

        #region Commands

        private System.Windows.Input.ICommand _copyData = null;
        /// <summary>
        /// Gets or sets the CopyData
        /// </summary>
        public System.Windows.Input.ICommand CopyData
        {
            get
            {
                return this._copyData;
            }
            private set
            {
                if (object.Equals(this._copyData, value))
                {
                    return;
                }

                this._copyData = value;
                this.OnPropertyChanged("CopyData");
            }
        }

        #endregion

        #region Expander Properties

        private System.Windows.Visibility _boxCopyConfigurationVisibility;
        /// <summary>
        /// Gets or sets the BoxCopyConfigurationVisibility
        /// </summary>
        public System.Windows.Visibility BoxCopyConfigurationVisibility
        {
            get
            {
                return this._boxCopyConfigurationVisibility;
            }
            set
            {
                if (this._boxCopyConfigurationVisibility == value)
                {
                    return;
                }

                this._boxCopyConfigurationVisibility = value;
                this.OnPropertyChanged("BoxCopyConfigurationVisibility");
            }
        }

        private System.Windows.Visibility _boxCopyGroupVisibility;
        /// <summary>
        /// Gets or sets the BoxCopyGroupVisibility
        /// </summary>
        public System.Windows.Visibility BoxCopyGroupVisibility
        {
            get
            {
                return this._boxCopyGroupVisibility;
            }
            set
            {
                // On a change the field is set first, then a switch to Visible refills the parent
                // list, and only then is the change announced, so handlers of that notification
                // see the new entries; switching to Collapsed or Hidden leaves the list as it was.
                if (this._boxCopyGroupVisibility != value)
                {
                    this._boxCopyGroupVisibility = value;
                    if (this._boxCopyGroupVisibility == Visibility.Visible)
                    {
                        this.UpdateNewParentConfigurationSource();
                    }

                    this.OnPropertyChanged("BoxCopyGroupVisibility");
                }
            }
        }

        private System.Windows.Visibility _boxCopyTrendVisibility;
        /// <summary>
        /// Gets or sets the BoxCopyTrendVisibility
        /// </summary>
        public System.Windows.Visibility BoxCopyTrendVisibility
        {
            get
            {
                return this._boxCopyTrendVisibility;
            }
            set
            {
                if (this._boxCopyTrendVisibility == value)
                {
                    return;
                }

                this._boxCopyTrendVisibility = value;
                this.OnPropertyChanged("BoxCopyTrendVisibility");
            }
        }

        /// <summary>
        /// Starts collapsed; NewParentConfigurationSelectedItem shows it only while the Id 0 entry
        /// is selected.
        /// </summary>
        private System.Windows.Visibility _pnlNewParentConfigNameVisibility = Visibility.Collapsed;
        /// <summary>
        /// Gets or sets the PnlNewParentConfigNameVisibility
        /// </summary>
        public System.Windows.Visibility PnlNewParentConfigNameVisibility
        {
            get
            {
                return this._pnlNewParentConfigNameVisibility;
            }
            set
            {
                if (this._pnlNewParentConfigNameVisibility == value)
                {
                    return;
                }

                this._pnlNewParentConfigNameVisibility = value;
                this.OnPropertyChanged("PnlNewParentConfigNameVisibility");
            }
        }

        private string _newConfigurationName;
        /// <summary>
        /// Gets or sets the NewConfigurationName
        /// </summary>
        public string NewConfigurationName
        {
            get
            {
                return this._newConfigurationName;
            }
            set
            {
                // Ordinal comparison, as for the other name properties, so case-only edits still
                // notify.
                if (string.Equals(this._newConfigurationName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this._newConfigurationName = value;
                this.OnPropertyChanged("NewConfigurationName");
            }
        }

        private string _newGroupName;
        /// <summary>
        /// Gets or sets the NewGroupName
        /// </summary>
        public string NewGroupName
        {
            get
            {
                return this._newGroupName;
            }
            set
            {
                if (string.Equals(this._newGroupName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this._newGroupName = value;
                this.OnPropertyChanged("NewGroupName");
            }
        }

        private string _newTrendName;
        /// <summary>
        /// Gets or sets the NewTrendName
        /// </summary>
        public string NewTrendName
        {
            get
            {
                return this._newTrendName;
            }
            set
            {
                if (string.Equals(this._newTrendName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this._newTrendName = value;
                this.OnPropertyChanged("NewTrendName");
            }
        }

        /// <summary>
        /// All three copy counts start at 1 and are cast to uint when a copy is made, so an
        /// untouched count makes one copy.
        /// </summary>
        private int _configurationCopies = 1;
        /// <summary>
        /// Gets or sets the number of copy config
        /// </summary>
        public int ConfigurationCopies
        {
            get
            {
                return this._configurationCopies;
            }
            set
            {
                if (this._configurationCopies == value)
                {
                    return;
                }

                this._configurationCopies = value;
                this.OnPropertyChanged("ConfigurationCopies");
            }
        }

        private int _groupCopies = 1;

        public int GroupCopies
        {
            get
            {
                return this._groupCopies;
            }
            set
            {
                if (this._groupCopies == value)
                {
                    return;
                }

                this._groupCopies = value;
                this.OnPropertyChanged("GroupCopies");
            }
        }

        private int _trendCopies = 1;

        public int TrendCopies
        {
            get
            {
                return this._trendCopies;
            }
            set
            {
                if (this._trendCopies == value)
                {
                    return;
                }

                this._trendCopies = value;
                this.OnPropertyChanged("TrendCopies");
            }
        }

        /// <summary>
        /// Starts at 0; CopyGroup raises a negative value to 0 before casting it to uint, and the
        /// other copy methods ignore it.
        /// </summary>
        private int _addressOffset;
        /// <summary>
        /// Gets or sets the AddressOffset
        /// </summary>
        public int AddressOffset
        {
            get
            {
                return this._addressOffset;
            }
            set
            {
                if (this._addressOffset == value)
                {
                    return;
                }

                this._addressOffset = value;
                this.OnPropertyChanged("AddressOffset");
            }
        }

        private AsyncObservableCollection<PanelInputItem> _newParentConfigurationSource;
        /// <summary>
        /// Gets or sets the NewParentConfigurationSource
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> NewParentConfigurationSource
        {
            get
            {
                return this._newParentConfigurationSource;
            }
            set
            {
                if (object.Equals(this._newParentConfigurationSource, value))
                {
                    return;
                }

                this._newParentConfigurationSource = value;
                this.OnPropertyChanged("NewParentConfigurationSource");
            }
        }

        private PanelInputItem _newParentConfigurationSelectedItem;
        public PanelInputItem NewParentConfigurationSelectedItem
        {
            get
            {
                return this._newParentConfigurationSelectedItem;
            }
            set
            {
                // Notifies and updates the name panel only when a different item is set; setting
                // null notifies but leaves PnlNewParentConfigNameVisibility as it was.
                if (this._newParentConfigurationSelectedItem != value)
                {
                    this._newParentConfigurationSelectedItem = value;
                    this.OnPropertyChanged("NewParentConfigurationSelectedItem");
                    if (this._newParentConfigurationSelectedItem != null)
                    {
                        // Id 0 marks the appended new-configuration entry: picking it shows the
                        // name panel, while picking a configuration with IdDrvConfig 7 hides it.
                        if (this._newParentConfigurationSelectedItem.Id == 0)
                        {
                            this.PnlNewParentConfigNameVisibility = Visibility.Visible;
                        }
                        else
                        {
                            this.PnlNewParentConfigNameVisibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears only the three names; copy counts, the address offset and the selected parent
        /// keep their values.
        /// </summary>
        public void InitData()
        {
            this.NewConfigurationName = string.Empty;
            this.NewGroupName = string.Empty;
            this.NewTrendName = string.Empty;
        }

        /// <summary>
        /// Copies the selected tree node's data with the configuration name and count, passing no
        /// new parent and offset 0 through CopyDriverElement's defaults.
        /// </summary>
        public void CopyConfiguration()
        {
            this.CopyDriverElement(this._mainViewModel.SelectedTreeNodeItem.NodeData, this.NewConfigurationName, (uint)this.ConfigurationCopies);
        }
        public void CopyGroup()
        {
            // Written back through the property, so after an offset of -5 the field shows 0, and
            // the uint cast below never sees a negative value.
            if (this.AddressOffset < 0)
            {
                this.AddressOffset = 0;
            }

            // Throws if no parent entry is selected. When no configuration has this id, nothing is
            // copied. The Id 0 entry, unless a configuration really has IdDrvConfig 0, first
            // creates a configuration with the entered name, which then takes the copies.
            var idResult = this.NewParentConfigurationSelectedItem.Id;

            FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration newConfiguration = null;
            // Without a selected driver or its configuration list, newConfiguration stays null and
            // the copy is skipped.
            if (this._mainViewModel.SelectedDriver != null && this._mainViewModel.SelectedDriver.ConfigurationList != null)
            {
                // SingleOrDefault throws if two configurations share the selected IdDrvConfig.
                newConfiguration = this._mainViewModel.SelectedDriver.ConfigurationList.Where(c => c.IdDrvConfig == idResult).SingleOrDefault();
                if (newConfiguration == null && idResult == 0)
                {
                    // The created element is cast with as, so a result that is not a
                    // DriverConfiguration also leaves newConfiguration null and skips the copy.
                    newConfiguration = this._mainViewModel.Manager.ProcessCreateDriverElement(this._mainViewModel.SelectedDriver, new FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration { Name = this.NewConfigurationName }).DriverElement as FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration;
                }
            }

            if (newConfiguration != null)
            {
                // The found or created configuration becomes the new parent of the copies, and the
                // clamped AddressOffset goes along as uint.
                this.CopyDriverElement(this._mainViewModel.SelectedTreeNodeItem.NodeData, this.NewGroupName, (uint)this.GroupCopies, newConfiguration, (uint)this.AddressOffset);
            }
        }

        public void CopyTrend()
        {
            // Same path as CopyConfiguration, with the trend name and count and no new parent.
            this.CopyDriverElement(this._mainViewModel.SelectedTreeNodeItem.NodeData, this.NewTrendName, (uint)this.TrendCopies);
        }

        /// <summary>
        /// Pure pass-through; the defaults give one copy with a null name, no new parent and offset
        /// 0.
        /// </summary>
        public void CopyDriverElement(FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverTreeNode drvElement, string newName = null, uint copyNum = 1, FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverTreeNode newParent = null, uint offsetAddress = 0)
        {
            this._mainViewModel.CopyElementDriver(drvElement, newName, copyNum, newParent, offsetAddress);
        }

        public void UpdateNewParentConfigurationSource()
        {
            // Cleared even when no driver is selected, so in that case the list ends empty rather
            // than holding old entries.
            this.NewParentConfigurationSource.Clear();

            if (this._mainViewModel != null && this._mainViewModel.SelectedDriver != null)
            {
                // Initialize Configurations source
                if (this._mainViewModel.SelectedDriver.ConfigurationList != null)
                {
                    foreach (var config in this._mainViewModel.SelectedDriver.ConfigurationList)
                    {
                        // Id and Key both come from IdDrvConfig and Label from the configuration
                        // name, in the order of ConfigurationList.
                        this.NewParentConfigurationSource.Add(new PanelInputItem
                        {
                            Id = config.IdDrvConfig,
                            Key = config.IdDrvConfig.ToString(),
                            Label = config.Name
                        });
                    }
                }

                // The Id 0 entry is always added after the configurations, so it is the last item;
                // the General case below relies on that.
                this.NewParentConfigurationSource.Add(new PanelInputItem
                {
                    Id = 0,
                    Key = 0.ToString(),
                    Label = DriverEditorWindow.CopyGroupSelectConfigurationNewConfiguration.Localize()
                });

                // Initialize Copy Panel Source
                switch (this._mainViewModel.SelectedTreeNodeItem.NodeType)
                {
                    // Other node types leave NewParentConfigurationSelectedItem as it was before
                    // the list was cleared.
                    default:
                        break;
                    case DriverItemFamilies.General:

                        // For the driver's general node the last entry, the Id 0 one, is chosen:
                        // with two configurations it is index 2, which also shows the new name
                        // panel.
                        this.NewParentConfigurationSelectedItem = this.NewParentConfigurationSource[this.NewParentConfigurationSource.Count() - 1];
                       
                        break;

                    case DriverItemFamilies.Configuration:

                        // A configuration node is itself the parent to match; FirstOrDefault gives
                        // null when no entry has its id, which leaves the name panel as it was.
                        this.NewParentConfigurationSelectedItem = this.NewParentConfigurationSource.Where(c => c.Id== ((FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration)this._mainViewModel.SelectedTreeNodeItem.NodeData).IdDrvConfig).FirstOrDefault();
                        break;

                    case DriverItemFamilies.Group:
                        // A group sits directly under its configuration, so its Parent is cast and
                        // matched by IdDrvConfig.
                        this.NewParentConfigurationSelectedItem = this.NewParentConfigurationSource.Where(c => c.Id == ((FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration)this._mainViewModel.SelectedTreeNodeItem.NodeData.Parent).IdDrvConfig).FirstOrDefault();
                        break;

                    case DriverItemFamilies.Variable:
                        // A variable sits two levels down, so its Parent.Parent is taken as the
                        // configuration.
                        this.NewParentConfigurationSelectedItem = this.NewParentConfigurationSource.Where(c => c.Id == ((FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration)this._mainViewModel.SelectedTreeNodeItem.NodeData.Parent.Parent).IdDrvConfig).FirstOrDefault();
                        break;

                    case DriverItemFamilies.Trend:
                        // Trends, like groups, hang directly under a configuration.
                        this.NewParentConfigurationSelectedItem = this.NewParentConfigurationSource.Where(c => c.Id == ((FENTATIA.ObjectModel.ModbusDriverEditor.Models.DriverConfiguration)this._mainViewModel.SelectedTreeNodeItem.NodeData.Parent).IdDrvConfig).FirstOrDefault();
                        break;
                }
            }
        }

        #endregion

    }
}
