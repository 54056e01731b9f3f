/*
 * Holds the state of the compile window. That state is fourteen step rows, each with an index, a
 * localized title and a status image path, plus busy/done flags, a percentage and the Abort and
 * Compile commands. The constructor fills the localized labels and builds the step rows, then
 * creates the two commands and hands them this view model. Callers report progress by
 * ConfigurationCompile.Steps value: SetStepInRunning, SetStepInError and SetStepCompleted walk the
 * enum in order, find each row through GetStepRowEnum, and swap its image path through the
 * dispatcher. A step's status lives only in that image path string, and the error icon path is
 * also what halts the forward walks.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Compile.Commands;
using FENTATIA.UI.Extensions;
using ConfigurationCompile = FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Localization.Keys;
using static FENTATIA.Localization.Keys.Configuration.UserMessages;

namespace FENTATIA.UI.Controls.Compile
{
    /// <summary>
    /// Instances are created through the parameterless constructor. The constructor must run on a
    /// thread where a WPF dispatcher is reachable, because every later status change goes through
    /// that dispatcher.
    /// </summary>
    public class UcCompileViewModel : BaseViewModel
    {
        #region Boolean values
        /// <summary>
        /// IsDone also drives the IsDownloadEnabled notification. IsWorking is briefly true during
        /// construction while the step rows are built.
        /// </summary>
        bool _isDone;
        bool _isWorking;
        bool _isDownloading;
        /// <summary>
        /// Starts as true in the constructor. Nothing in this class sets it back, so any change
        /// comes from outside.
        /// </summary>
        bool _isANewCompile;
        /// <summary>
        /// Backing field for the check box labelled by Locals.ResetPreviousCompileDataDisplayName.
        /// Its default is false.
        /// </summary>
        bool _resetPreviousCompileData;

        #endregion

        #region Visibility Enums

        /// <summary>
        /// Never assigned in this class, so it starts at the enum default (0, which is
        /// Visibility.Visible) until a caller sets it.
        /// </summary>
        Visibility _commandsVisibility;

        #endregion

        #region Dispatcher object Declaration

        /// <summary>
        /// Captured once in the constructor and used by every Setup… and progress method to move UI
        /// updates onto the UI thread.
        /// </summary>
        readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Binding Objects

        Localization _locals;
        AbortCommand _abort;
        CompileCommand _compile;
        /// <summary>
        /// One field per compile step. Each is created in RuntimeSetupData and returned for its
        /// enum value by GetStepRowEnum.
        /// </summary>
        CompileStepObject _inizializingStructure;
        CompileStepObject _calculatingModbusMap;
        CompileStepObject _calculatingBacnetMap;
        CompileStepObject _calculatingLoRa;
        CompileStepObject _calculatingSb2Cpy24Data;
        CompileStepObject _wirelessParameters;
        CompileStepObject _calculatingGroups;
        CompileStepObject _calculatingChannels;
        CompileStepObject _updatingConsumption;
        CompileStepObject _calculatingDctMessages;
        CompileStepObject _calculatingDatabaseSignal;
        CompileStepObject _validateConfiguration;
        CompileStepObject _compilingModulesEEprom;
        CompileStepObject _savingConfigurationFile;

        #endregion

        public UcCompileViewModel()
        {
            IsANewCompile = true;

            // Prefers the application dispatcher. Without a running Application, such as in a
            // designer or a test host, it falls back to the dispatcher of the constructing thread.
            _dispatcher = (System.Windows.Application.Current != null) ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            IsDone = false;
            IsWorking = false;

            // Locals must be assigned before InitLocalization, because that method writes some
            // labels through the parameter and others through the Locals property. Both refer to
            // this same instance only because of this order.
            Locals = new Localization();

            InitLocalization(Locals);

            // Set to true around RuntimeSetupData, which sets it back to false at its end. After
            // construction IsWorking is false.
            IsWorking = true;

            RuntimeSetupData();

            // The commands are created last, so any step row or label they read in their
            // constructors already exists.
            Abort = new AbortCommand(this);
            Compile = new CompileCommand(this);
        }

        /// <summary>
        /// Builds the fourteen step rows in display order and gives each the Index passed here. The
        /// Index order differs from the order of the Steps enum names in GetStepRowEnum. For
        /// example, ValidateConfiguration gets 8 while UpdatingConsumption gets 11.
        /// </summary>
        private void RuntimeSetupData()
        {
            InizializingStructure = new CompileStepObject();
            // The string key is stored as StepKeyName. It matches the property name except for the
            // wireless step, whose key is "CalculatingWirelessParameters" while its property is
            // WirelessParameters.
            PopulateStepDictionary(InizializingStructure, "InizializingStructure",CompileSteps.Inizializing.InternalStructures, 0);
            CalculatingModbusMap = new CompileStepObject();
            PopulateStepDictionary(CalculatingModbusMap, "CalculatingModbusMap", CompileSteps.Creating.ModbusMaps, 1);
            CalculatingBacnetMap = new CompileStepObject();
            PopulateStepDictionary(CalculatingBacnetMap, "CalculatingBacnetMap", CompileSteps.Creating.BacnetMaps, 2);
            CalculatingLoRa = new CompileStepObject();
            PopulateStepDictionary(CalculatingLoRa, "CalculatingLoRa", CompileSteps.Creating.LoRa, 3);
            CalculatingSb2Cpy24Data = new CompileStepObject();
            PopulateStepDictionary(CalculatingSb2Cpy24Data, "CalculatingSb2Cpy24Data", CompileSteps.Creating.CarparkData, 4);
            WirelessParameters = new CompileStepObject();
            PopulateStepDictionary(WirelessParameters, "CalculatingWirelessParameters", CompileSteps.Creating.WirelessParameters, 5);
            CalculatingGroups = new CompileStepObject();
            PopulateStepDictionary(CalculatingGroups, "CalculatingGroups", CompileSteps.Calculating.Groups, 6);
            CalculatingChannels = new CompileStepObject();
            PopulateStepDictionary(CalculatingChannels, "CalculatingChannels", CompileSteps.Calculating.Channels, 7);
            ValidateConfiguration = new CompileStepObject();
            PopulateStepDictionary(ValidateConfiguration, "ValidateConfiguration", CompileSteps.Validating.Configuration, 8);
            CalculatingDctMessages = new CompileStepObject();
            PopulateStepDictionary(CalculatingDctMessages, "CalculatingDctMessages", CompileSteps.Creating.DctMessages, 9);
            CalculatingDatabaseSignal = new CompileStepObject();
            PopulateStepDictionary(CalculatingDatabaseSignal, "CalculatingDatabaseSignal", CompileSteps.Calculating.CalculatingDatabaseSignal, 10);
            UpdatingConsumption = new CompileStepObject();
            PopulateStepDictionary(UpdatingConsumption, "UpdatingConsumption", CompileSteps.Calculating.CurrentConsumption, 11);
            CompilingModulesEEprom = new CompileStepObject();
            PopulateStepDictionary(CompilingModulesEEprom, "CompilingModulesEEprom", CompileSteps.Creating.ModuleEEproms, 12);
            SavingConfigurationFile = new CompileStepObject();
            PopulateStepDictionary(SavingConfigurationFile, "SavingConfigurationFile", CompileSteps.Saving.ConfigurationFile, 13);

            IsWorking = false;
        }

        /// <summary>
        /// Sets every row to the same "to be computed" image as SetupUToBeComputed uses, so a fresh
        /// window shows all steps as pending.
        /// </summary>
        private void PopulateStepDictionary(CompileStepObject stepObj, string dicKey, BaseKey stepTitle, int index)
        {
            stepObj.CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
            stepObj.Index = index;
            stepObj.MainDescription = stepTitle;
            stepObj.StepKeyName = dicKey;
        }

        /// <summary>
        /// Labels are localized once, at construction. Because Localization has no change
        /// notification, switching culture afterwards does not update an open window.
        /// </summary>
        private void InitLocalization(Localization locals)
        {
            locals.WindowTitle = UILabels.CompileManager.Localize();
            locals.CmdCloseLabel = UILabels.Close.Localize();
            locals.CmdCancelLabel = UILabels.Abort.Localize();
            locals.CmdValidateLabel = UILabels.CheckData.Localize();
            Locals.Loading = UILabels.Loading.Localize();
            Locals.Controllers = UILabels.Controllers.Localize();
            Locals.Compile = UILabels.Compile.Localize();
            Locals.Download = UILabels.Download.Localize();
            Locals.ResetPreviousCompileDataDisplayName = UILabels.ResetPreviousCompileData.Localize();
            // The step navigation labels are fixed symbols and are not localized.
            Locals.CmdNextStepLabel = ">>";
            Locals.CmdPreviousStepLabel = "<<";
        }

        #region BINDING VALUES

        /// <summary>
        /// Raises IsDownloadEnabled along with IsDone, so a property elsewhere in the type that
        /// depends on IsDone is re-read by bindings whenever a compile finishes or resets.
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
                    OnPropertyChanged("IsDownloadEnabled");
                }
            }
        }

        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                }
            }
        }

        public bool IsDownloading
        {
            get { return _isDownloading; }
            set
            {
                if (_isDownloading != value)
                {
                    _isDownloading = value;
                    OnPropertyChanged("IsDownloading");
                }
            }
        }

        public bool IsANewCompile
        {
            get
            {
                return _isANewCompile;
            }
            set
            {
                if (_isANewCompile != value)
                {
                    _isANewCompile = value;
                    OnPropertyChanged("IsANewCompile");
                }
            }
        }

        public bool ResetPreviousCompileData
        {
            get
            {
                return _resetPreviousCompileData;
            }
            set
            {
                if (_resetPreviousCompileData != value)
                {
                    _resetPreviousCompileData = value;
                    OnPropertyChanged("ResetPreviousCompileData");
                }
            }
        }

        public Visibility CommandsVisibility
        {
            get { return _commandsVisibility; }
            set
            {
                if (_commandsVisibility != value)
                {
                    _commandsVisibility = value;
                    OnPropertyChanged("CommandsVisibility");
                }
            }
        }

        #endregion
        #region VALUES FOR CONTROLLER.ENGINE

        /// <summary>
        /// Each read goes through Installation.GetInstance(), so this always returns whatever
        /// instance that method hands back at the moment of the call.
        /// </summary>
        protected Model.Installation.Installation CurrInstallation { get { return Model.Installation.Installation.GetInstance(); } }

        #endregion

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        #region Binding Values

        #region Classe Localizzazione
        /// <summary>
        /// The setter is private and compares with object.Equals, so reassigning the same instance
        /// raises no notification.
        /// </summary>
        public Localization Locals
        {
            get { return _locals; }
            private set
            {
                if (object.Equals(_locals, value)) return;
                _locals = value;
                OnPropertyChanged("Locals");
            }
        }
        #endregion

        /// <summary>
        /// Created once in the constructor with this view model as its argument; the private setter
        /// keeps it from being replaced from outside.
        /// </summary>
        public AbortCommand Abort
        {
            get { return _abort; }
            private set
            {
                if (object.Equals(_abort, value)) return;
                _abort = value;
                OnPropertyChanged("Abort");
            }
        }

        public CompileCommand Compile
        {
            get { return _compile; }
            private set
            {
                if (object.Equals(_compile, value)) return;
                _compile = value;
                OnPropertyChanged("Compile");
            }
        }

        #region Compile Steps Binding

        public CompileStepObject InizializingStructure
        {
            get { return _inizializingStructure; }
            private set
            {
                if (object.Equals(_inizializingStructure, value)) return;
                _inizializingStructure = value;
                OnPropertyChanged("InizializingStructure");
            }
        }

        public CompileStepObject CalculatingModbusMap
        {
            get { return _calculatingModbusMap; }
            private set
            {
                if (object.Equals(_calculatingModbusMap, value)) return;
                _calculatingModbusMap = value;
                OnPropertyChanged("CalculatingModbusMap");
            }
        }

        public CompileStepObject CalculatingBacnetMap
        {
            get { return _calculatingBacnetMap; }
            private set
            {
                if (object.Equals(_calculatingBacnetMap, value)) return;
                _calculatingBacnetMap = value;
                OnPropertyChanged("CalculatingBacnetMap");
            }
        }

        public CompileStepObject CalculatingLoRa
        {
            get { return _calculatingLoRa; }
            private set
            {
                if (object.Equals(_calculatingLoRa, value)) return;
                _calculatingLoRa = value;
                OnPropertyChanged("CalculatingLoRa");
            }
        }

        public CompileStepObject CalculatingSb2Cpy24Data
        {
            get { return _calculatingSb2Cpy24Data; }
            private set
            {
                if (object.Equals(_calculatingSb2Cpy24Data, value)) return;
                _calculatingSb2Cpy24Data = value;
                OnPropertyChanged("CalculatingSb2Cpy24Data");
            }
        }

        public CompileStepObject WirelessParameters
        {
            get { return _wirelessParameters; }
            private set
            {
                if (object.Equals(_wirelessParameters, value)) return;
                _wirelessParameters = value;
                OnPropertyChanged("WirelessParameters");
            }
        }

        public CompileStepObject CalculatingGroups
        {
            get { return _calculatingGroups; }
            private set
            {
                if (object.Equals(_calculatingGroups, value)) return;
                _calculatingGroups = value;
                OnPropertyChanged("CalculatingGroups");
            }
        }

        public CompileStepObject CalculatingChannels
        {
            get { return _calculatingChannels; }
            private set
            {
                if (object.Equals(_calculatingChannels, value)) return;
                _calculatingChannels = value;
                OnPropertyChanged("CalculatingChannels");
            }
        }

        public CompileStepObject UpdatingConsumption
        {
            get { return _updatingConsumption; }
            private set
            {
                if (object.Equals(_updatingConsumption, value)) return;
                _updatingConsumption = value;
                OnPropertyChanged("UpdatingConsumption");
            }
        }

        public CompileStepObject CalculatingDctMessages
        {
            get { return _calculatingDctMessages; }
            private set
            {
                if (object.Equals(_calculatingDctMessages, value)) return;
                _calculatingDctMessages = value;
                OnPropertyChanged("CalculatingDctMessages");
            }
        }

        public CompileStepObject CalculatingDatabaseSignal
        {
            get { return _calculatingDatabaseSignal; }
            private set
            {
                if (object.Equals(_calculatingDatabaseSignal, value)) return;
                _calculatingDatabaseSignal = value;
                OnPropertyChanged("CalculatingDatabaseSignal");
            }
        }

        public CompileStepObject ValidateConfiguration
        {
            get { return _validateConfiguration; }
            private set
            {
                if (object.Equals(_validateConfiguration, value)) return;
                _validateConfiguration = value;
                OnPropertyChanged("ValidateConfiguration");
            }
        }

        public CompileStepObject CompilingModulesEEprom
        {
            get { return _compilingModulesEEprom; }
            private set
            {
                if (object.Equals(_compilingModulesEEprom, value)) return;
                _compilingModulesEEprom = value;
                OnPropertyChanged("CompilingModulesEEprom");
            }
        }

        public CompileStepObject SavingConfigurationFile
        {
            get { return _savingConfigurationFile; }
            private set
            {
                if (object.Equals(_savingConfigurationFile, value)) return;
                _savingConfigurationFile = value;
                OnPropertyChanged("SavingConfigurationFile");
            }
        }


        /// <summary>
        /// Maps an enum step to its row object. A value not listed in the switch, for example an
        /// undefined cast integer, falls through to SavingConfigurationFile instead of throwing.
        /// </summary>
        public CompileStepObject GetStepRowEnum(ConfigurationCompile.Steps indx)
        {
            switch (indx)
            {
                case ConfigurationCompile.Steps.InizializingStructure:
                    return InizializingStructure;
                case ConfigurationCompile.Steps.CalculatingModbusMap:
                    return CalculatingModbusMap;
                case ConfigurationCompile.Steps.CalculatingBacnetMap:
                    return CalculatingBacnetMap;
                case ConfigurationCompile.Steps.CalculatingLoRa:
                    return CalculatingLoRa;
                case ConfigurationCompile.Steps.CalculatingSb2Cpy24Data:
                    return CalculatingSb2Cpy24Data;
                case ConfigurationCompile.Steps.WirelessParameters:
                    return WirelessParameters;
                case ConfigurationCompile.Steps.CalculatingGroups:
                    return CalculatingGroups;
                case ConfigurationCompile.Steps.CalculatingChannels:
                    return CalculatingChannels;
                case ConfigurationCompile.Steps.UpdatingConsumption:
                    return UpdatingConsumption;
                case ConfigurationCompile.Steps.CalculatingDctMessages:
                    return CalculatingDctMessages;
                case ConfigurationCompile.Steps.CalculatingDatabaseSignal:
                    return CalculatingDatabaseSignal;
                case ConfigurationCompile.Steps.ValidateConfiguration:
                    return ValidateConfiguration;
                case ConfigurationCompile.Steps.CompilingModulesEEprom:
                    return CompilingModulesEEprom;
                case ConfigurationCompile.Steps.SavingConfigurationFile:
                    return SavingConfigurationFile;
            }
            return SavingConfigurationFile;
        }

        #endregion

        #region Progress Bar

        /// <summary>
        /// A percentage from 0 to 100. It is set only on the dispatcher, by UpdateProgressValue and
        /// UpdateProgressBarToFinish.
        /// </summary>
        int _progressValue;

        public int ProgressValue
        {
            get
            {
                return _progressValue;
            }
            set
            {
                if (_progressValue != value)
                {
                    _progressValue = value;
                    OnPropertyChanged("ProgressValue");
                    // ProgressString is derived from this value, so it is announced together with
                    // ProgressValue.
                    OnPropertyChanged("ProgressString");
                }
            }
        }


        /// <summary>
        /// A value of 42 gives "42 %". The setter above announces ProgressString, so no separate
        /// notification is needed.
        /// </summary>
        public string ProgressString { get { return _progressValue.ToString() + " %"; } }


        /// <summary>
        /// Finish to compute steps used after an error or a warning
        /// </summary>
        internal void SetStepCompleted()
        {
            // Enum.GetValues returns the steps in ascending numeric order. Every step before the
            // first row showing the error icon is marked done, and that error row and all later
            // rows are left untouched.
            foreach (ConfigurationCompile.Steps st in Enum.GetValues(typeof(ConfigurationCompile.Steps)))
            {

                if (GetStepRowEnum(st).CurrentStateImagePath == @"pack://application:,,,/UWP.UI;component/Resources/error.png")
                {
                    break;
                }
                SetupUInDone(st);
            }
        }

        public void SetStepInRunning(ConfigurationCompile.Steps stepToUpdate)
        {
            // Steps before stepToUpdate become done, stepToUpdate becomes running, and later steps
            // become pending. The walk stops at the first row already showing the error icon, so
            // an error marker and everything after it survive.
            var steps = Enum.GetValues(typeof(ConfigurationCompile.Steps));
            bool isNextStepAfterStepToUpdate = false;
            foreach (ConfigurationCompile.Steps item in steps)
            {
                if (GetStepRowEnum(item).CurrentStateImagePath == @"pack://application:,,,/UWP.UI;component/Resources/error.png")
                {
                    // The check reads the image path as it is now. If SetupUIn… calls for earlier
                    // rows are still queued on the dispatcher, they are not yet visible to this
                    // test.
                    break;
                }
                if (item == stepToUpdate)
                {
                    SetupUInRunning(stepToUpdate);
                    isNextStepAfterStepToUpdate = true;
                }
                else
                {
                    if (isNextStepAfterStepToUpdate == false)
                    {
                        SetupUInDone(item);
                    }
                    else
                    {
                        SetupUToBeComputed(item);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SetStepInRunning, this walk has no early stop on existing error icons. Earlier
        /// steps are overwritten with the done icon, the target gets the error icon, and later
        /// steps return to pending.
        /// </summary>
        public void SetStepInError(ConfigurationCompile.Steps stepToUpdate)
        {
            var steps = Enum.GetValues(typeof(ConfigurationCompile.Steps));
            bool isNextStepAfterStepToUpdate = false;
            foreach (ConfigurationCompile.Steps item in steps)
            {
                if (item == stepToUpdate)
                {
                    SetupUInError(stepToUpdate);
                    isNextStepAfterStepToUpdate = true;
                }
                else
                {
                    if (isNextStepAfterStepToUpdate == false)
                    {
                        SetupUInDone(item);
                    }
                    else
                    {
                        SetupUToBeComputed(item);
                    }
                }
            }
        }

        /// <summary>
        /// Like every Setup… method, this changes only the image path, through
        /// Dispatcher.InvokeIfRequired at Normal priority. The path string itself is the step's
        /// state, and the walk methods compare against the exact error path.
        /// </summary>
        private void SetupUToBeComputed(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/progressBN.png";
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Public so callers can mark a single step done without moving the other rows, unlike the
        /// walking methods.
        /// </summary>
        public void SetupUInDone(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/enable.png";
            }, DispatcherPriority.Normal);
        }

        public void SetupUInRunning(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/progress.png";
            }, DispatcherPriority.Normal);
        }

        public void SetupUInError(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/error.png";
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Neither the warning nor the blocked-warning icon stops the forward walks, which look
        /// only for the error path. A following SetStepInRunning can therefore overwrite these
        /// icons with done.
        /// </summary>
        public void SetupUInWarning(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/warning.png";
            }, DispatcherPriority.Normal);
        }
        public void SetupUInBlockedWarning(ConfigurationCompile.Steps stepToUpdate)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.GetStepRowEnum(stepToUpdate).CurrentStateImagePath = @"pack://application:,,,/UWP.UI;component/Resources/blockedwarning.png";
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// It Updates the bar def UI linking the value to a step change
        /// </summary>
        /// <param name="steps"></param>
        internal void UpdateProgressValue(ConfigurationCompile.Steps steps)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                // Integer division happens before the multiply. With 14 enum values, 100 / 14 = 7,
                // so a step whose numeric value is 5 shows 35. The last step stays below 100 (13 ×
                // 7 = 91), which UpdateProgressBarToFinish corrects.
                int totalSteps = Enum.GetValues(typeof(ConfigurationCompile.Steps)).Cast<ConfigurationCompile.Steps>().Count();
                // Update UI Value
                this.ProgressValue = (100 / totalSteps) * (int)steps;
            }, DispatcherPriority.Normal);
        }
        /// <summary>
        /// It sets the bar def UI to its end value
        /// </summary>
        internal void UpdateProgressBarToFinish()
        {
            // Sets exactly 100, the value UpdateProgressValue cannot reach because of its integer
            // rounding.
            this.Dispatcher.InvokeIfRequired(() =>
            {
                // Update UI Value
                this.ProgressValue = 100;
            }, DispatcherPriority.Normal);
        }
        #endregion

        #endregion

        internal void InizializeUiForNewCompiling()
        {
            // Sets every step back to the pending image, clearing done, error and warning markers
            // from a previous run. This also removes the error markers that would otherwise halt
            // SetStepInRunning and SetStepCompleted.
            foreach (ConfigurationCompile.Steps st in Enum.GetValues(typeof(ConfigurationCompile.Steps)))
            {
                this.SetupUToBeComputed(st);
            }
        }

        /// <summary>
        /// Classe usata per localizzare la view in base alla cultura
        /// </summary>
        public class Localization
        {
            /// <summary>
            /// Plain auto-properties with no change notification. Values must be in place before
            /// the view binds to Locals, as the constructor ensures by filling them right after
            /// creating the instance.
            /// </summary>
            public string CmdCloseLabel { get; set; }
            public string CmdCancelLabel { get; set; }
            public string CmdValidateLabel { get; set; }
            public string WindowTitle { get; set; }
            public string Loading { get; set; }
            public string CmdPreviousStepLabel { get; set; }
            public string CmdNextStepLabel { get; set; }
            public string Controllers { get; set; }
            public string Compile { get; set; }
            public string Download { get; set; }
            public string ResetPreviousCompileDataDisplayName { get; set; }
        }
    }
}
