/*
 * Holds the edit state for the algorithm settings of an FnTemperatureSystem function: the
 * setpoint, sample-hour, dmd-time and command values. OnLoad picks up the function from FxBase and
 * fills the field labels. OnReload or OnDefault copy the model's current or default values into
 * local properties, together with their limits. The user edits those properties. OnCheckData
 * compares them with the model's CurrentValue entries. OnSave writes them back, and in live mode
 * it also sends the algorithm's parameter block to the controller. The properties raise change
 * notifications only when their value actually changes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorAlgorithm
{
    public partial class EditorAlgorithmUc
    {
        public EditorAlgorithmUc()
        {
            InitializeComponent();
        }
    }

    public class EditorAlgorithmViewModel : EditorVm
    {
        private FnTemperatureSystem _fxModel;
        /// <summary>
        /// Working copies of the editable values. They stay apart from the model until OnSave
        /// assigns them to the matching Value properties.
        /// </summary>
        private int _spWinter;
        private int _spSummer;
        private int _hourShort;
        private int _hourLong;
        /// <summary>
        /// A single min/max pair covers both setpoints and another covers both sample hours.
        /// OnReload and OnDefault read them from SpWinter and SampleShort only.
        /// </summary>
        private int _spMax;
        private int _spMin;
        private int _hourMax;
        private int _hourMin;
        private int _dmdTime;
        private int _command;
        /// <summary>
        /// Localized captions for the editable values. OnLoad sets them once from each item's
        /// LocalizationKey.
        /// </summary>
        private string _spWinterTxt;
        private string _spSummerTxt;
        private string _hourShortTxt;
        private string _hourLongTxt;
        private string _dmdTimeTxt;
        private string _commandTxt;
        /// <summary>
        /// Collapsed unless the editor is live, so the command selector appears only when a save
        /// can reach the controller.
        /// </summary>
        private Visibility _commandVisibility;
        private IDictionary<int, string> _commandList;
        private IDictionary<int, string> _timeList;

        /// <summary>
        /// Both lookup tables are built once here and then stay fixed for the life of the view
        /// model. TimeList comes from the shared ObjectTypeManager instance.
        /// </summary>
        public EditorAlgorithmViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
            // Key 0 has an empty label and means "no command". The other keys are actions sent
            // through the Command value on save.
            CommandList = new Dictionary<int, string>
            {
                {0,""},
                {1,"Reset array"},
                {2,"Fill array with last dmd value"}
            };

            TimeList = ObjectTypeManager.Instance.GetLogTimeList();
        }

        public FnTemperatureSystem FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value))
                {
                    return;
                }
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        protected override void OnLoad()
        {
            // When FxBase is not an FnTemperatureSystem, FxModel becomes null and the method
            // returns early, so the caption properties keep their previous values.
            FxModel = FxBase as FnTemperatureSystem;
            if (FxModel == null)
            {
                return;
            }

            SpWinterTxt =
                FxModel.Algorithm.SpWinter.LocalizationKey.Localize(null);
            SpSummerTxt =
                FxModel.Algorithm.SpSummer.LocalizationKey.Localize(null);
            DmdTimeTxt =
                FxModel.Algorithm.DmdTime.LocalizationKey.Localize(null);
            HourShortTxt =
                FxModel.Algorithm.SampleShort.LocalizationKey.Localize(null);
            HourLongTxt =
                FxModel.Algorithm.SampleLong.LocalizationKey.Localize(null);
            CommandTxt =
                FxModel.Algorithm.Command.LocalizationKey.Localize(null);
        }

        /// <summary>
        /// Reads through FxModel without a null check, so it needs OnLoad to have found an
        /// FnTemperatureSystem first.
        /// </summary>
        protected override void OnReload()
        {
            SpWinter = FxModel.Algorithm.SpWinter.CurrentValue;
            SpSummer = FxModel.Algorithm.SpSummer.CurrentValue;
            DmdTime = FxModel.Algorithm.DmdTime.CurrentValue;
            // The bounds are taken again on each reload. If the model's limits change, the values
            // shown are re-checked against the new range.
            SpMax = FxModel.Algorithm.SpWinter.Max;
            SpMin = FxModel.Algorithm.SpWinter.Min;
            HourShort = FxModel.Algorithm.SampleShort.CurrentValue;
            HourLong = FxModel.Algorithm.SampleLong.CurrentValue;
            HourMax = FxModel.Algorithm.SampleShort.Max;
            HourMin = FxModel.Algorithm.SampleShort.Min;
            // Command is not read from the model. It starts at 0 on each reload, so a chosen
            // command acts once, on the next save.
            Command = 0;
            CommandVisibility = IsLive ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Same as OnReload but with each item's Default. The limits stay the model's current Max
        /// and Min, and Command goes back to 0.
        /// </summary>
        protected override void OnDefault()
        {
            SpWinter = FxModel.Algorithm.SpWinter.Default;
            SpSummer = FxModel.Algorithm.SpSummer.Default;
            DmdTime = FxModel.Algorithm.DmdTime.Default;
            SpMax = FxModel.Algorithm.SpWinter.Max;
            SpMin = FxModel.Algorithm.SpWinter.Min;
            HourShort = FxModel.Algorithm.SampleShort.Default;
            HourLong = FxModel.Algorithm.SampleLong.Default;
            HourMax = FxModel.Algorithm.SampleShort.Max;
            HourMin = FxModel.Algorithm.SampleShort.Min;
            Command = 0;
            CommandVisibility = IsLive ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Returns true when any edited value differs from the model's CurrentValue, or when a
        /// command is selected. For example, with every value unchanged and Command set to 2, the
        /// result is true because of the last term alone.
        /// </summary>
        protected override bool OnCheckData()
        {
            return (SpWinter != FxModel.Algorithm.SpWinter.CurrentValue) ||
                   (SpSummer != FxModel.Algorithm.SpSummer.CurrentValue) ||
                   (DmdTime != FxModel.Algorithm.DmdTime.CurrentValue) ||
                   (HourShort != FxModel.Algorithm.SampleShort.CurrentValue) ||
                   (HourLong != FxModel.Algorithm.SampleLong.CurrentValue) ||
                   (Command != 0);
        }

        /// <summary>
        /// Does nothing when OnCheckData finds no change. Otherwise it writes all six values,
        /// including unchanged ones, so a pending command is stored together with the current
        /// settings.
        /// </summary>
        protected override void OnSave()
        {
            if (OnCheckData())
            {
                FxModel.Algorithm.SpWinter.Value = SpWinter;
                FxModel.Algorithm.SpSummer.Value = SpSummer;
                FxModel.Algorithm.DmdTime.Value = DmdTime;
                FxModel.Algorithm.SampleShort.Value = HourShort;
                FxModel.Algorithm.SampleLong.Value = HourLong;
                FxModel.Algorithm.Command.Value = Command;
                // Only a live editor pushes the parameter set named by Algorithm.ParameterId to
                // the controller. Offline, the values stay in the model only.
                if (IsLive)
                {
                    OptManager.SendParameterDataToController(
                        FxModel.Algorithm.ParameterId.Value);
                }
            }
        }

        /// <summary>
        /// Each property below follows the same pattern: an equal value returns early, so bindings
        /// get PropertyChanged only on a real change.
        /// </summary>
        public int SpWinter
        {
            get { return _spWinter; }
            set
            {
                if (_spWinter == value)
                {
                    return;
                }
                _spWinter = value;
                OnPropertyChanged("SpWinter");
            }
        }

        public int SpSummer
        {
            get { return _spSummer; }
            set
            {
                if (_spSummer == value)
                {
                    return;
                }
                _spSummer = value;
                OnPropertyChanged("SpSummer");
            }
        }

        public int HourShort
        {
            get { return _hourShort; }
            set
            {
                if (_hourShort == value)
                {
                    return;
                }
                _hourShort = value;
                OnPropertyChanged("HourShort");
            }
        }

        public int HourLong
        {
            get { return _hourLong; }
            set
            {
                if (_hourLong == value)
                {
                    return;
                }
                _hourLong = value;
                OnPropertyChanged("HourLong");
            }
        }

        public int SpMax
        {
            get { return _spMax; }
            set
            {
                if (_spMax == value)
                {
                    return;
                }
                _spMax = value;
                OnPropertyChanged("SpMax");
            }
        }

        public int SpMin
        {
            get { return _spMin; }
            set
            {
                if (_spMin == value)
                {
                    return;
                }
                _spMin = value;
                OnPropertyChanged("SpMin");
            }
        }

        public int HourMax
        {
            get { return _hourMax; }
            set
            {
                if (_hourMax == value)
                {
                    return;
                }
                _hourMax = value;
                OnPropertyChanged("HourMax");
            }
        }

        public int HourMin
        {
            get { return _hourMin; }
            set
            {
                if (_hourMin == value)
                {
                    return;
                }
                _hourMin = value;
                OnPropertyChanged("HourMin");
            }
        }

        public int DmdTime
        {
            get { return _dmdTime; }
            set
            {
                if (_dmdTime == value)
                {
                    return;
                }
                _dmdTime = value;
                OnPropertyChanged("DmdTime");
            }
        }

        /// <summary>
        /// Key into CommandList, where 0 means none. Any nonzero value makes OnCheckData report a
        /// change.
        /// </summary>
        public int Command
        {
            get { return _command; }
            set
            {
                if (_command == value)
                {
                    return;
                }
                _command = value;
                OnPropertyChanged("Command");
            }
        }

        /// <summary>
        /// For the caption properties, string.Equals treats two nulls as equal. Assigning null
        /// again therefore raises no notification.
        /// </summary>
        public string SpWinterTxt
        {
            get { return _spWinterTxt; }
            set
            {
                if (string.Equals(_spWinterTxt, value))
                {
                    return;
                }
                _spWinterTxt = value;
                OnPropertyChanged("SpWinterTxt");
            }
        }

        public string SpSummerTxt
        {
            get { return _spSummerTxt; }
            set
            {
                if (string.Equals(_spSummerTxt, value))
                {
                    return;
                }
                _spSummerTxt = value;
                OnPropertyChanged("SpSummerTxt");
            }
        }


        public string HourShortTxt
        {
            get { return _hourShortTxt; }
            set
            {
                if (string.Equals(_hourShortTxt, value))
                {
                    return;
                }
                _hourShortTxt = value;
                OnPropertyChanged("HourShortTxt");
            }
        }


        public string HourLongTxt
        {
            get { return _hourLongTxt; }
            set
            {
                if (string.Equals(_hourLongTxt, value))
                {
                    return;
                }
                _hourLongTxt = value;
                OnPropertyChanged("HourLongTxt");
            }
        }

        public string DmdTimeTxt
        {
            get { return _dmdTimeTxt; }
            set
            {
                if (string.Equals(_dmdTimeTxt, value))
                {
                    return;
                }
                _dmdTimeTxt = value;
                OnPropertyChanged("DmdTimeTxt");
            }
        }

        public string CommandTxt
        {
            get { return _commandTxt; }
            set
            {
                if (string.Equals(_commandTxt, value))
                {
                    return;
                }
                _commandTxt = value;
                OnPropertyChanged("CommandTxt");
            }
        }

        public Visibility CommandVisibility
        {
            get { return _commandVisibility; }
            set
            {
                if (_commandVisibility == value)
                {
                    return;
                }
                _commandVisibility = value;
                OnPropertyChanged("CommandVisibility");
            }
        }

        /// <summary>
        /// Swapping in a different dictionary raises a notification. Changing entries inside the
        /// same dictionary instance does not.
        /// </summary>
        public IDictionary<int, string> CommandList
        {
            get { return _commandList; }
            set
            {
                if (Equals(_commandList, value))
                {
                    return;
                }
                _commandList = value;
                OnPropertyChanged("CommandList");
            }
        }

        public IDictionary<int, string> TimeList
        {
            get { return _timeList; }
            set
            {
                if (Equals(_timeList, value))
                {
                    return;
                }
                _timeList = value;
                OnPropertyChanged("TimeList");
            }
        }
    }
}
