/*
 * Holds the state of the indicator-mode addressing options dialog: two option flags, the chosen
 * addressing mode, the location in which a function is created, and the localized labels. The
 * constructor creates the dictionaries and the Cancel and Confirm commands, which subscribe to
 * this object's PropertyChanged. It then fills the labels and the data from the Installation
 * singleton. The result is read through IsDone and IsConfirm: Cancel sets only IsDone, while
 * Confirm sets IsConfirm and then IsDone. Each settable property raises PropertyChanged only when
 * its value changes.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Installation;
using System.Windows.Data;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls.ModuleMatch;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.IndicatorModeAddressingDialog.Commands;

namespace FENTATIA.UI.Controls.IndicatorModeAddressingDialog
{
    public class UcIndicatorModeAddressingDialogViewModel : BaseViewModel
    {
        #region Variable
        
        private IndicatorModeAddressingDialog.Commands.CancelCommand _cancel;
        private IndicatorModeAddressingDialog.Commands.ConfirmCommand _confirm;

        /// <summary>
        /// Maps a location's UId to its name. The keys are the values SelectedIndicatorFx can take.
        /// </summary>
        private Dictionary<int, string> _availableIndicatorFxLocation;
        
        private ListCollectionView _locationsModulesItemsViewSource;
        #endregion

        #region Constructor
        public UcIndicatorModeAddressingDialogViewModel()
        {
            // Both dictionaries must exist before InitData runs, because it clears and refills
            // them in place.
            AvailableIndicatorFxLocation = new Dictionary<int, string>();
            AvailableIndicatorAdressingMode = new Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, string>();
            IsConfirm = false;
            Cancel = new CancelCommand(this);
            Confirm = new ConfirmCommand(this);
            // Locals has to be assigned before InitLocalization, which writes its labels into this
            // object.
            Locals = new Localization();
            InitLocalization();
            InitData();
        }
        #endregion
        #region Privates
        /// <summary>
        /// Rebuilds the lists from scratch. The Clear calls make a second run start empty rather
        /// than fail on duplicate keys. The mode list always ends with two entries, and the
        /// location list holds one entry per non-RF location. Dictionary.Add throws
        /// ArgumentException if two locations share a UId.
        /// </summary>
        private void InitData()      
        {
            IsSingleLlpAdressing = true;
            IsSingleLlpAdressingAndIndicatorMode = false;
            AvailableIndicatorAdressingMode.Clear();
            AvailableIndicatorFxLocation.Clear();
            AvailableIndicatorAdressingMode.Add(ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.IndicatorFirst, UILabels.IndicatorFirst.Localize());               
            AvailableIndicatorAdressingMode.Add(ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.SensorFirst, UILabels.SensorFirst.Localize());

            // Locations of the RF family are excluded from the choice.
            foreach (ILocation location in CurrInstallation.AllLocations.Where(p => p.Family != Model.Common.ElementFamilies.RF))
            {
                AvailableIndicatorFxLocation.Add(location.UId, location.Name);
            }
            // Defaults are SensorFirst and the root location's UId. The defaults are set after the
            // lists are filled, so a bound selector finds the matching entry.
            SelectedAdressingMode = ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode.SensorFirst;
            SelectedIndicatorFx = CurrInstallation.RootLocation.UId;
        }

        #endregion

        #region Commands
        public CancelCommand Cancel
        {
            get { return _cancel; }
            set
            {
                // The setter returns early when the same command instance is assigned, so no
                // redundant notification is sent.
                if (Equals(_cancel, value)) return;
                _cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        public ConfirmCommand Confirm
        {
            get { return _confirm; }
            set
            {
                if (Equals(_confirm, value)) return;
                _confirm = value;
                OnPropertyChanged("Confirm");
            }
        }
        #endregion

        #region Properties

        private bool _isConfirm;
        /// <summary>
        /// True only after the Confirm command runs; the constructor explicitly starts it at false.
        /// </summary>
        public bool IsConfirm
        {
            get { return _isConfirm; }
            set
            {
                if (_isConfirm == value) return;
                _isConfirm = value;
                OnPropertyChanged("IsConfirm");
            }
        }

        private Localization _locals;
        public Localization Locals
        {
            get { return _locals; }
            set
            {
                if (Equals(_locals, value)) return;
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }

        private bool _isDone;
        /// <summary>
        /// Both dialog commands set this to true; IsConfirm tells which one did.
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        /// <summary>
        /// Has no backing field. The IsWorking setter raises its notification, so bindings to it
        /// refresh too.
        /// </summary>
        public bool IsNotWorking
        {
            get { return !IsWorking; }
        }

        private bool _isWorking;
        /// <summary>
        /// Both dialog commands listen for this property's notification to raise CanExecuteChanged.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }
        private bool _isSingleLlpAdressing;
        public bool IsSingleLlpAdressing
        {
            get { return _isSingleLlpAdressing; }
            set
            {
                if (_isSingleLlpAdressing != value)
                {
                    _isSingleLlpAdressing = value;
                    OnPropertyChanged("IsSingleLlpAdressing");
                }
            }
        }
        private bool _isSingleLlpAdressingAndIndicatorMode;
        public bool IsSingleLlpAdressingAndIndicatorMode
        {
            get { return _isSingleLlpAdressingAndIndicatorMode; }
            set
            {
                if (_isSingleLlpAdressingAndIndicatorMode != value)
                {
                    _isSingleLlpAdressingAndIndicatorMode = value;
                    OnPropertyChanged("IsSingleLlpAdressingAndIndicatorMode");
                }
            }
        }

        private Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, string> _availableIndicatorAdressingMode;
        /// <summary>
        /// InitData fills this dictionary with Clear and Add, which raises no notification. A
        /// binding shows the contents it read when it bound, and only replacing the whole
        /// dictionary notifies the view.
        /// </summary>
        public Dictionary<ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode, string> AvailableIndicatorAdressingMode
        {
            get { return _availableIndicatorAdressingMode; }
            set
            {
                if (_availableIndicatorAdressingMode != value)
                {
                    _availableIndicatorAdressingMode = value;
                    OnPropertyChanged("AvailableIndicatorAdressingMode");
                }
            }
        }

        private ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode _selectedAdressingMode;
        /// <summary>
        /// Holds a key of AvailableIndicatorAdressingMode; InitData defaults it to SensorFirst.
        /// </summary>
        public ModuleMatch.UcModuleMatchViewModel.AvailableAdressingMode SelectedAdressingMode
        {
            get { return _selectedAdressingMode; }
            set
            {
                if (_selectedAdressingMode != value)
                {
                    _selectedAdressingMode = value;
                    OnPropertyChanged("SelectedAdressingMode");
                }
            }
        }

        public Dictionary<int, string> AvailableIndicatorFxLocation
        {
            get { return _availableIndicatorFxLocation; }
            set
            {
                if (_availableIndicatorFxLocation != value)
                {
                    _availableIndicatorFxLocation = value;
                    OnPropertyChanged("AvailableIndicatorFxLocation");
                }
            }
        }

        private int _selectedIndicatorFx;
        /// <summary>
        /// Holds a location UId, a key of AvailableIndicatorFxLocation, rather than an index into
        /// that list.
        /// </summary>
        public int SelectedIndicatorFx
        {
            get { return _selectedIndicatorFx; }
            set
            {
                if (_selectedIndicatorFx != value)
                {
                    _selectedIndicatorFx = value;
                    OnPropertyChanged("SelectedIndicatorFx");
                }
            }
        }

        /// <summary>
        /// Uses two label sources: UILabels entries through Localize, and localization keys turned
        /// into strings by a cast. Localization raises no change notifications, so its labels must
        /// be set before the view binds to them.
        /// </summary>
        private void InitLocalization()
        {
            Locals.ExecutionIndexLabel = UILabels.ExecutionIndex.Localize();
            Locals.CmdCancelLabel = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Button.Cancel;
            Locals.CmdConfirmLabel = (string)FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
            Locals.WindowTitle = (string)FENTATIA.Localization.Keys.Wizards.CommonEntries.Options;
            Locals.EnableIndicatorMode = UILabels.EnableIndicatorMode.Localize();
            Locals.AdressingOptions = UILabels.AdressingOptions.Localize();
            Locals.CreateFunctionInLocation = UILabels.CreateFunctionInLocation.Localize();
            Locals.TxtEnableSingleLlpAdressing = UILabels.SingleLlpAdressing.Localize();
            Locals.TxtEnableSingleLlpAdressingAndIndicatorMode = UILabels.SingleLlpAdressingAndIndicatorMode.Localize();

        }

        public ListCollectionView LocationsModulesItemsViewSource
        {
            get { return _locationsModulesItemsViewSource; }
            set
            {
                if (Equals(_locationsModulesItemsViewSource, value)) return;
                _locationsModulesItemsViewSource = value;
                OnPropertyChanged("LocationsModulesItemsViewSource");
            }
        }
        #endregion

        #region Installation
        /// <summary>
        /// Calls GetInstance on every access instead of keeping a reference.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();
        #endregion

        /// <summary>
        /// A plain holder of label strings for the view. Its auto-properties do not notify, so
        /// later changes are not seen by existing bindings.
        /// </summary>
        public class Localization
        {
            public string ExecutionIndexLabel { get; set; }
            public string CmdCancelLabel { get; set; }
            public string CmdConfirmLabel { get; set; }
            public string WindowTitle { get; set; }
            public string EnableIndicatorMode { get; set; }
            public string AdressingOptions { get; set; }
            public string CreateFunctionInLocation { get; set; }
            public string TxtEnableSingleLlpAdressing { get; set; }
            public string TxtEnableSingleLlpAdressingAndIndicatorMode { get; set; }
        }


    }
}
