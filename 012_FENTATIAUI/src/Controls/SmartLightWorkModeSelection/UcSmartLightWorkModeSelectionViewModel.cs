/*
 * Keeps one boolean flag per light work mode, grouped as dimmer, constant light, dimmer or
 * constant with colour, basic dimmer and on/off relay, in step with a single selected work mode
 * for data binding. Setting any flag to true assigns its mode to VmSelectedWorkMode, and assigning
 * a new mode there raises its notification and then, through OnSetSelectedWorkMode, sets the
 * matching flag to true. The round trip stops because every setter only acts when its value
 * actually changes, so the second assignment in the cycle does nothing. Each change is reported
 * through PropertyChanged under the property's name as a string.
 */
using System.ComponentModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.UI.Controls.SmartLightWorkModeSelection
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bound controls reread a property whenever its name is
    /// raised through PropertyChanged.
    /// </summary>
    public class UcSmartLightWorkModeSelectionViewModel :
        INotifyPropertyChanged
    {
        #region ViewModelObserver

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name; the string must match the property name
        /// exactly, or bound targets are not refreshed.
        /// </summary>
        public void OnPropertyChanged(string pName)
        {
            // With no subscriber yet, for example while the constructor runs before any view has
            // bound, the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(pName));
            }
        }
        #endregion ViewModelObserver

        /// <summary>
        /// Starts with the dimmer DALI8 flag checked, which through its setter also makes
        /// Dimmer_Dali8 the selected work mode.
        /// </summary>
        public UcSmartLightWorkModeSelectionViewModel()
        {
            // The setter assigns Dimmer_Dali8 to VmSelectedWorkMode; whether that raises a change
            // depends on whether the enum's default value already equals Dimmer_Dali8.
            IsCheckedModeDimmerDeviceDali8 = true;
        }

        #region ViewModelGUIProperty

        #region Dimmer Device Mode
        /// <summary>
        /// Backing field of the dimmer DALI8 flag; like every flag here it starts false.
        /// </summary>
        private bool _isCheckedModeDimmerDeviceDali8;
        public bool IsCheckedModeDimmerDeviceDali8
        {
            get { return _isCheckedModeDimmerDeviceDali8; }
            set
            {
                // Skipping equal values stops the flag and selected-mode setters from calling each
                // other without end.
                if (_isCheckedModeDimmerDeviceDali8 != value)
                {
                    _isCheckedModeDimmerDeviceDali8 = value;
                    OnPropertyChanged("IsCheckedModeDimmerDeviceDali8");

                    // Only checking selects a mode; setting the flag to false changes the flag
                    // alone and leaves VmSelectedWorkMode as it was.
                    if (value == true)
                    {
                        // Example: checking this flag while Constant_10V is selected sets the mode
                        // to Dimmer_Dali8, whose setter calls OnSetSelectedWorkMode, which sets
                        // this flag to true again and stops at the equality check.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Dimmer_Dali8;
                    }
                }
            }
        }


        private bool _isCheckedModeDimmerDeviceDali;
        public bool IsCheckedModeDimmerDeviceDali
        {
            get { return _isCheckedModeDimmerDeviceDali; }
            set
            {
                if (_isCheckedModeDimmerDeviceDali != value)
                {
                    _isCheckedModeDimmerDeviceDali = value;
                    OnPropertyChanged("IsCheckedModeDimmerDeviceDali");

                    if (value == true)
                    {
                        // Same pattern as above: checking this flag selects Dimmer_Dali.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Dimmer_Dali;
                    }
                }
            }
        }


        private bool _isCheckedModeDimmerDeviceSmartDuplineDimmer;
        public bool IsCheckedModeDimmerDeviceSmartDuplineDimmer
        {
            get { return _isCheckedModeDimmerDeviceSmartDuplineDimmer; }
            set
            {
                if (_isCheckedModeDimmerDeviceSmartDuplineDimmer != value)
                {
                    _isCheckedModeDimmerDeviceSmartDuplineDimmer = value;
                    OnPropertyChanged("IsCheckedModeDimmerDeviceSmartDuplineDimmer");

                    if (value == true)
                    {
                        // Checking the Smart Dupline flag selects Dimmer_SmartDupline.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Dimmer_SmartDupline;
                    }
                }
            }
        }


        private bool _isCheckedModeDimmerDeviceWiDupDimmer;
        public bool IsCheckedModeDimmerDeviceWiDupDimmer
        {
            get { return _isCheckedModeDimmerDeviceWiDupDimmer; }
            set
            {
                if (_isCheckedModeDimmerDeviceWiDupDimmer != value)
                {
                    _isCheckedModeDimmerDeviceWiDupDimmer = value;
                    OnPropertyChanged("IsCheckedModeDimmerDeviceWiDupDimmer");

                    if (value == true)
                    {
                        // The WiDup flag maps to the mode spelled Dimmer_Widup.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Dimmer_Widup;
                    }
                }
            }
        }


        private bool _isCheckedModeDimmerDevice10VDimmer;
        public bool IsCheckedModeDimmerDevice10VDimmer
        {
            get { return _isCheckedModeDimmerDevice10VDimmer; }
            set
            {
                if (_isCheckedModeDimmerDevice10VDimmer != value)
                {
                    _isCheckedModeDimmerDevice10VDimmer = value;
                    OnPropertyChanged("IsCheckedModeDimmerDevice10VDimmer");

                    if (value == true)
                    {
                        // The 10V flag selects Dimmer_10V.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Dimmer_10V;
                    }
                }
            }
        }
        #endregion Dimmer Device Mode


        #region Constant Light Mode
        /// <summary>
        /// Constant light flags follow the same pattern as the dimmer ones, each tied to one
        /// Constant_ mode.
        /// </summary>
        private bool _isCheckedModeConstantDeviceDali8;
        public bool IsCheckedModeConstantDeviceDali8
        {
            get { return _isCheckedModeConstantDeviceDali8; }
            set
            {
                if (_isCheckedModeConstantDeviceDali8 != value)
                {
                    _isCheckedModeConstantDeviceDali8 = value;
                    OnPropertyChanged("IsCheckedModeConstantDeviceDali8");

                    if (value == true)
                    {
                        // Checking selects Constant_Dali8.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Constant_Dali8;
                    }
                }
            }
        }


        private bool _isCheckedModeConstantDeviceDali;
        public bool IsCheckedModeConstantDeviceDali
        {
            get { return _isCheckedModeConstantDeviceDali; }
            set
            {
                if (_isCheckedModeConstantDeviceDali != value)
                {
                    _isCheckedModeConstantDeviceDali = value;
                    OnPropertyChanged("IsCheckedModeConstantDeviceDali");

                    if (value == true)
                    {
                        this.VmSelectedWorkMode = SmartLightWorkModes.Constant_Dali;
                    }
                }
            }
        }


        private bool _isCheckedModeConstantDeviceSmartDuplineDimmer;
        public bool IsCheckedModeConstantDeviceSmartDuplineDimmer
        {
            get { return _isCheckedModeConstantDeviceSmartDuplineDimmer; }
            set
            {
                if (_isCheckedModeConstantDeviceSmartDuplineDimmer != value)
                {
                    _isCheckedModeConstantDeviceSmartDuplineDimmer = value;
                    OnPropertyChanged("IsCheckedModeConstantDeviceSmartDuplineDimmer");

                    if (value == true)
                    {
                        // The Smart Dupline constant flag maps to Constant_SmartDupline.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Constant_SmartDupline;
                    }
                }
            }
        }


        private bool _isCheckedModeConstantDeviceWiDupDimmer;
        public bool IsCheckedModeConstantDeviceWiDupDimmer
        {
            get { return _isCheckedModeConstantDeviceWiDupDimmer; }
            set
            {
                if (_isCheckedModeConstantDeviceWiDupDimmer != value)
                {
                    _isCheckedModeConstantDeviceWiDupDimmer = value;
                    OnPropertyChanged("IsCheckedModeConstantDeviceWiDupDimmer");

                    if (value == true)
                    {
                        // The WiDup constant flag maps to the mode spelled Constant_Widup.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Constant_Widup;
                    }
                }
            }
        }


        private bool _isCheckedModeConstantDevice10VDimmer;
        public bool IsCheckedModeConstantDevice10VDimmer
        {
            get { return _isCheckedModeConstantDevice10VDimmer; }
            set
            {
                if (_isCheckedModeConstantDevice10VDimmer != value)
                {
                    _isCheckedModeConstantDevice10VDimmer = value;
                    OnPropertyChanged("IsCheckedModeConstantDevice10VDimmer");

                    if (value == true)
                    {
                        // Checking selects Constant_10V.
                        this.VmSelectedWorkMode = SmartLightWorkModes.Constant_10V;
                    }
                }
            }
        }
        #endregion Constant Light Mode


        #region Dimmer With Colour Device Mode
        /// <summary>
        /// Flags for the two modes with colour, each tied to a DALI8 mode.
        /// </summary>
        private bool _isCheckedModeDimmerWithColourDeviceDali8;
        public bool IsCheckedModeDimmerWithColourDeviceDali8
        {
            get { return _isCheckedModeDimmerWithColourDeviceDali8; }
            set
            {
                if (_isCheckedModeDimmerWithColourDeviceDali8 != value)
                {
                    _isCheckedModeDimmerWithColourDeviceDali8 = value;
                    OnPropertyChanged("IsCheckedModeDimmerWithColourDeviceDali8");

                    if (value == true)
                    {
                        // Checking selects DimmerWithColour_Dali8.
                        this.VmSelectedWorkMode = SmartLightWorkModes.DimmerWithColour_Dali8;
                    }
                }
            }
        }


        /// <summary>
        /// Although placed in the colour dimmer region, this flag selects ConstantWithColour_Dali8.
        /// </summary>
        private bool _isCheckedModeConstantWithColourDeviceDali8;
        public bool IsCheckedModeConstantWithColourDeviceDali8
        {
            get { return _isCheckedModeConstantWithColourDeviceDali8; }
            set
            {
                if (_isCheckedModeConstantWithColourDeviceDali8 != value)
                {
                    _isCheckedModeConstantWithColourDeviceDali8 = value;
                    OnPropertyChanged("IsCheckedModeConstantWithColourDeviceDali8");

                    if (value == true)
                    {
                        this.VmSelectedWorkMode = SmartLightWorkModes.ConstantWithColour_Dali8;
                    }
                }
            }
        }
        #endregion Dimmer With Colour Device Mode


        #region Basic Device Mode
        /// <summary>
        /// Basic dimmer flags, one each for the Dupline and Doepke devices.
        /// </summary>
        private bool _isCheckedModeBasicDimmerDeviceDuplineDimmer;
        public bool IsCheckedModeBasicDimmerDeviceDuplineDimmer
        {
            get { return _isCheckedModeBasicDimmerDeviceDuplineDimmer; }
            set
            {
                if (_isCheckedModeBasicDimmerDeviceDuplineDimmer != value)
                {
                    _isCheckedModeBasicDimmerDeviceDuplineDimmer = value;
                    OnPropertyChanged("IsCheckedModeBasicDimmerDeviceDuplineDimmer");

                    if (value == true)
                    {
                        // Checking selects BasicDimmer_Dupline.
                        this.VmSelectedWorkMode = SmartLightWorkModes.BasicDimmer_Dupline;
                    }
                }
            }
        }


        private bool _isCheckedModeBasicDimmerDeviceDoepkeDimmer;
        public bool IsCheckedModeBasicDimmerDeviceDoepkeDimmer
        {
            get { return _isCheckedModeBasicDimmerDeviceDoepkeDimmer; }
            set
            {
                if (_isCheckedModeBasicDimmerDeviceDoepkeDimmer != value)
                {
                    _isCheckedModeBasicDimmerDeviceDoepkeDimmer = value;
                    OnPropertyChanged("IsCheckedModeBasicDimmerDeviceDoepkeDimmer");

                    if (value == true)
                    {
                        // Checking selects BasicDimmer_Doepke.
                        this.VmSelectedWorkMode = SmartLightWorkModes.BasicDimmer_Doepke;
                    }
                }
            }
        }
        #endregion Basic Device Mode


        #region OnOffDevice
        /// <summary>
        /// Single flag for the on/off relay device.
        /// </summary>
        private bool _isCheckedModeOnOffDeviceRele;
        public bool IsCheckedModeOnOffDeviceRele
        {
            get { return _isCheckedModeOnOffDeviceRele; }
            set
            {
                if (_isCheckedModeOnOffDeviceRele != value)
                {
                    _isCheckedModeOnOffDeviceRele = value;
                    OnPropertyChanged("IsCheckedModeOnOffDeviceRele");

                    if (value == true)
                    {
                        // Checking selects OnOff_Relay.
                        this.VmSelectedWorkMode = SmartLightWorkModes.OnOff_Relay;
                    }
                }
            }
        }
        #endregion
        #endregion ViewModelGUIProperty




        #region ViewModelDataBindingProperty
        /// <summary>
        /// Backing field of the selected mode; it holds the enum's default value until something
        /// assigns it.
        /// </summary>
        private SmartLightWorkModes _selectedWorkMode;
        /// <summary>
        /// Bindable work mode, kept in step with the flags in both directions.
        /// </summary>
        public SmartLightWorkModes VmSelectedWorkMode
        {
            get { return _selectedWorkMode; }
            set
            {
                // Assigning the mode already held does nothing, so no notification and no flag
                // update follow.
                if (_selectedWorkMode != value)
                {
                    _selectedWorkMode = value;
                    // The mode's own notification is raised before the flags are updated, so
                    // listeners see the new mode before the matching flag changes.
                    OnPropertyChanged("VmSelectedWorkMode");
                    // Pushes the new mode back to the flags; when the change came from a flag,
                    // that flag is already true and its setter returns at once.
                    this.OnSetSelectedWorkMode(value);
                }
            }
        }
        #endregion ViewModelDataBindingProperty



        #region VmPropertyDataBinding
        /// <summary>
        /// Maps a work mode to its flag and sets that flag to true; flags are only ever set to true
        /// here, so other flags keep whatever value they had.
        /// </summary>
        private void OnSetSelectedWorkMode(SmartLightWorkModes workModeToSet)
        {
            // Every listed mode has exactly one matching flag, for example Dimmer_Widup maps to
            // IsCheckedModeDimmerDeviceWiDupDimmer.
            switch (workModeToSet)
            {
                case SmartLightWorkModes.Dimmer_Dali8:
                    // Setting a flag that is already true has no effect because of its equality
                    // check.
                    this.IsCheckedModeDimmerDeviceDali8 = true;
                    break;

                case SmartLightWorkModes.Dimmer_Dali:
                    this.IsCheckedModeDimmerDeviceDali = true;
                    break;

                case SmartLightWorkModes.Dimmer_SmartDupline:
                    this.IsCheckedModeDimmerDeviceSmartDuplineDimmer = true;
                    break;

                case SmartLightWorkModes.Dimmer_Widup:
                    this.IsCheckedModeDimmerDeviceWiDupDimmer = true;
                    break;

                case SmartLightWorkModes.Dimmer_10V:
                    this.IsCheckedModeDimmerDevice10VDimmer = true;
                    break;


                // Constant light modes map to the Constant flags in the same order as the dimmer
                // modes above.
                case SmartLightWorkModes.Constant_Dali8:
                    this.IsCheckedModeConstantDeviceDali8 = true;
                    break;

                case SmartLightWorkModes.Constant_Dali:
                    this.IsCheckedModeConstantDeviceDali = true;
                    break;

                case SmartLightWorkModes.Constant_SmartDupline:
                    this.IsCheckedModeConstantDeviceSmartDuplineDimmer = true;
                    break;

                case SmartLightWorkModes.Constant_Widup:
                    this.IsCheckedModeConstantDeviceWiDupDimmer = true;
                    break;

                case SmartLightWorkModes.Constant_10V:
                    this.IsCheckedModeConstantDevice10VDimmer = true;
                    break;


                // Each colour mode maps to its own DALI8 colour flag.
                case SmartLightWorkModes.DimmerWithColour_Dali8:
                    this.IsCheckedModeDimmerWithColourDeviceDali8 = true;
                    break;

                case SmartLightWorkModes.ConstantWithColour_Dali8:
                    this.IsCheckedModeConstantWithColourDeviceDali8 = true;
                    break;


                // Basic dimmer modes map to the Dupline and Doepke flags.
                case SmartLightWorkModes.BasicDimmer_Dupline:
                    this.IsCheckedModeBasicDimmerDeviceDuplineDimmer = true;
                    break;

                case SmartLightWorkModes.BasicDimmer_Doepke:
                    this.IsCheckedModeBasicDimmerDeviceDoepkeDimmer = true;
                    break;

                // The relay mode maps to the flag named IsCheckedModeOnOffDeviceRele.
                case SmartLightWorkModes.OnOff_Relay:
                    this.IsCheckedModeOnOffDeviceRele = true;
                    break;

                // A mode not listed above leaves every flag untouched, while VmSelectedWorkMode
                // still keeps and reports the new value.
                default:
                    break;
            }
        }
        #endregion
    }
}
