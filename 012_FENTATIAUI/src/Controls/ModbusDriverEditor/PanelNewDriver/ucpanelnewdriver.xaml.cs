/*
 * Lets the user create a new driver from a chosen pattern type and an optional name. The view
 * model fills DriverTypeSource with one PanelInputItem per DriverPatternType value, skipping None
 * and zero and keeping NRG_Driver only in test mode, and preselects the first entry.
 * CreateNewDriverItemCmd is a NewDriverCommand bound to this view model. CreateNewDriverItem
 * supplies a time-based name when none is given, hands the work to the main view model held by the
 * base class, and then clears the name and restores the first type. Each settable property raises
 * PropertyChanged only when its value really changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelNewDriver
{
    /// <summary>
    /// Interaction logic for UcPanelNewDriver.xaml
    /// </summary>
    public partial class UcPanelNewDriver : UserControl
    {
        public UcPanelNewDriver()
        {
            InitializeComponent();
        }

        public UcPanelNewDriverViewModel ViewModel
        {
            get
            {
                // The as cast gives null while grdMain has no DataContext or holds another type,
                // so this is usable only once the XAML has set it.
                return this.grdMain.DataContext as UcPanelNewDriverViewModel;
            }
        }
    }

    /// <summary>
    /// Description for UcPanelNewDriverViewModel.
    /// </summary>
    public class UcPanelNewDriverViewModel : UcPanelViewModelBase
    {
        public UcPanelNewDriverViewModel()
        {
            // Initialize Commands
            this.CreateNewDriverItemCmd = new NewDriverCommand(this);

            // Initialize observed collections
            this.DriverTypeSource = new AsyncObservableCollection<PanelInputItem>();
            // Both None and the raw value 0 are excluded, so the list holds only real pattern
            // types, in the order EnumToList returns them.
            foreach (DriverPatternType type in Enum<DriverPatternType>.EnumToList().Where(val => val != DriverPatternType.None && val != 0))
            {
                // IsTestMode is read from the installation singleton for each type; NRG_Driver is
                // listed only when it is true, every other remaining type always.
                if (this.IsTestMode || type != DriverPatternType.NRG_Driver)
                {
                    // Id carries the enum's integer value and Key its name, so the chosen type can
                    // be recovered from either; a type with no localization case gets an empty
                    // label.
                    this.DriverTypeSource.Add(new PanelInputItem { Id = (int)type, Key = type.ToString(), Label = GetDriverPatternTypeLocalization(type), IsChecked = false });
                }
            }

            // At least one type must survive the filter, or indexing the empty list throws; this
            // same first entry is the reset target in CreateNewDriverItem.
            this.DriverTypeSelectedItem = this.DriverTypeSource[0];
        }

        #region Properties & Commands

        private System.Windows.Input.ICommand _createNewDriverItemCmd = null;
        /// <summary>
        /// Gets or sets the CreateNewDriverItemCmd
        /// </summary>
        public System.Windows.Input.ICommand CreateNewDriverItemCmd
        {
            get
            {
                return this._createNewDriverItemCmd;
            }
            private set
            {
                if (object.Equals(this._createNewDriverItemCmd, value))
                {
                    return;
                }

                this._createNewDriverItemCmd = value;
                this.OnPropertyChanged("CreateNewDriverItemCmd");
            }
        }

        /// <summary>
        /// Not cached and never notified: every read goes to the installation singleton, so a
        /// change there is seen only on the next read.
        /// </summary>
        public bool IsTestMode
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance().IsTestMode;
            }
        }

        private bool _expanderIsOpen = false;
        /// <summary>
        /// Gets or sets the ExpanderIsOpen
        /// </summary>
        public bool ExpanderIsOpen
        {
            get
            {
                return this._expanderIsOpen;
            }
            set
            {
                if (this._expanderIsOpen == value)
                {
                    return;
                }

                this._expanderIsOpen = value;
                this.OnPropertyChanged("ExpanderIsOpen");
            }
        }

        private string _name;
        /// <summary>
        /// Gets or sets the NewDriverName
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Ordinal comparison, so a change in letter case alone still counts as a new value
                // and notifies.
                if (string.Equals(this._name, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this._name = value;
                this.OnPropertyChanged("Name");
            }
        }

        private AsyncObservableCollection<PanelInputItem> _driverTypeSource;
        /// <summary>
        /// Gets or sets the DriverTypeSource
        /// </summary>
        public AsyncObservableCollection<PanelInputItem> DriverTypeSource
        {
            get
            {
                return this._driverTypeSource;
            }
            set
            {
                if (object.Equals(this._driverTypeSource, value))
                {
                    return;
                }

                this._driverTypeSource = value;
                this.OnPropertyChanged("DriverTypeSource");
            }
        }

        private PanelInputItem _driverTypeSelectedItem;
        /// <summary>
        /// Gets or sets the DriverTypeSelectedItem
        /// </summary>
        public PanelInputItem DriverTypeSelectedItem
        {
            get
            {
                return this._driverTypeSelectedItem;
            }
            set
            {
                if (object.Equals(this._driverTypeSelectedItem, value))
                {
                    return;
                }

                this._driverTypeSelectedItem = value;
                this.OnPropertyChanged("DriverTypeSelectedItem");
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only name is replaced by "New Driver_" plus the local short
        /// time, for example "New Driver_14:05" under a culture with a 24-hour clock; the time
        /// format follows the current culture.
        /// </summary>
        public void CreateNewDriverItem(DriverPatternType driverCreationPattern, string driverName)
        {
            if (string.IsNullOrWhiteSpace(driverName))
            {
                driverName = "New Driver_" + DateTime.Now.ToLocalTime().ToShortTimeString();
            }

            this._mainViewModel.CreateNewDriverItem(driverCreationPattern, driverName);

            // The reset runs only after the main view model call returns, so an exception there
            // leaves the typed name and the selected type in place.
            this.Name = string.Empty;
            this.DriverTypeSelectedItem = this.DriverTypeSource[0];
        }

        /// <summary>
        /// Maps each listed pattern type to its localized caption from the DriverEditorWindow keys;
        /// any other value, None included, falls to the default and yields an empty string.
        /// </summary>
        private string GetDriverPatternTypeLocalization(DriverPatternType patternType)
        {
            switch (patternType)
            {
                case DriverPatternType.MonoPhaseEnergyMeter:
                    return DriverEditorWindow.NewDriverTypeMonoPhase.Localize();
                case DriverPatternType.ThreePhaseEnergyMeter:
                    return DriverEditorWindow.NewDriverTypeThreePhase.Localize();
                case DriverPatternType.DC_Meter:
                    return DriverEditorWindow.NewDriverTypeDcMeter.Localize();
                case DriverPatternType.Totalizer:
                    return DriverEditorWindow.NewDriverTypeTotalizer.Localize();
                case DriverPatternType.Generic:
                    return DriverEditorWindow.NewDriverTypeGeneric.Localize();
                case DriverPatternType.Advance:
                    return DriverEditorWindow.NewDriverTypeAdvance.Localize();
                case DriverPatternType.Digital:
                    return DriverEditorWindow.NewDriverTypeDigital.Localize();
                case DriverPatternType.NRG_Driver:
                    return DriverEditorWindow.NewDriverTypeNrg.Localize();
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
