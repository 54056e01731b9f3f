/*
 * Edits the LED brightness, the white and blue LED work modes, a blink flag and three enable flags
 * of a PirSbqp360L24 option. The constructor builds the three choice dictionaries with localized
 * labels, and OnLoad caches the option. OnUndo and OnDefault fill the seven bound properties from
 * each field's Value or Default, and OnSave writes them back to Value. OnCopyFrom copies the seven
 * properties from another panel of the same view-model type, independent of the option. Every
 * setter skips equal values and otherwise raises PropertyChanged with its property name.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Modules.SBQP360L24;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.SBQP360L24
{
    public class UcPirSBQP360L24ViewModel : GlobalPanelBaseSinViewModel
    {

        /// <summary>
        /// Null until OnLoad runs, or when Option is not a PirSbqp360L24; OnUndo, OnDefault and
        /// OnSave return early then, so OnSave cannot write anything before a load.
        /// </summary>
        private PirSbqp360L24 _opt;

        #region Constructors
        #region UcPirSBQP360L24ViewModel()
        public UcPirSBQP360L24ViewModel()
        {
            // Brightness choices are keyed 0 and 1; the labels are localized once, here at
            // construction, not on each load.
            BrightnessList = new Dictionary<int, string>();
            // Dictionary.Add throws on a duplicate key, so each key can appear only once per list.
            BrightnessList.Add(0, Keys.Module.Dupline.Smart.SBQP360L24M.LedBrightness.Low.Localize());
            BrightnessList.Add(1, Keys.Module.Dupline.Smart.SBQP360L24M.LedBrightness.High.Localize());

            // White and blue LEDs share the same six work modes, keyed 0 to 5, but each gets its
            // own dictionary instance, so changing one list leaves the other untouched.
            LedWhiteList = new Dictionary<int, string>();
            LedWhiteList.Add(0, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Off.Localize());
            LedWhiteList.Add(1, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Fastoutput.Localize());
            LedWhiteList.Add(2, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Presence.Localize());
            LedWhiteList.Add(3, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Movement.Localize());
            LedWhiteList.Add(4, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Alarm.Localize());
            LedWhiteList.Add(5, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.GuideLed.Localize());

            LedBlueList = new Dictionary<int, string>();
            LedBlueList.Add(0, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Off.Localize());
            LedBlueList.Add(1, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Fastoutput.Localize());
            LedBlueList.Add(2, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Presence.Localize());
            LedBlueList.Add(3, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Movement.Localize());
            LedBlueList.Add(4, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.Alarm.Localize());
            LedBlueList.Add(5, Keys.Module.Dupline.Smart.SBQP360L24M.LedWorkMode.GuideLed.Localize());
        }
        #endregion
        #endregion

        #region Methods
        #region OnLoad()
        /// <summary>
        /// Only caches the option; the properties keep their current values until OnUndo or
        /// OnDefault copies values in.
        /// </summary>
        protected override void OnLoad()
        {
            _opt = Option as PirSbqp360L24;
        }
        #endregion

        #region OnUndo()
        /// <summary>
        /// Each assignment goes through its setter, so only fields whose value differs from what is
        /// shown raise a change notification.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null) return;

            Brightness = _opt.Brightness.Value;
            LedWhite = _opt.LedWhite.Value;
            LedBlue = _opt.LedBlue.Value;
            EnableBlink = _opt.EnableBlink.Value;
            Enable1 = _opt.Enable1.Value;
            Enable2 = _opt.Enable2.Value;
            Enable3 = _opt.Enable3.Value;
        }
        #endregion

        #region OnDefault()
        /// <summary>
        /// Resets the view, not the option: the defaults reach the option only if OnSave runs
        /// afterwards.
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null) return;

            Brightness = _opt.Brightness.Default;
            LedWhite = _opt.LedWhite.Default;
            LedBlue = _opt.LedBlue.Default;
            EnableBlink = _opt.EnableBlink.Default;
            Enable1 = _opt.Enable1.Default;
            Enable2 = _opt.Enable2.Default;
            Enable3 = _opt.Enable3.Default;
        }
        #endregion

        #region OnCopyFrom()
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // gp must be non-null; a view model that is null or of another type fails the pattern
            // match, and nothing is copied.
            if (!(gp.GetViewModel() is UcPirSBQP360L24ViewModel vm)) return;

            Brightness = vm.Brightness;
            LedWhite = vm.LedWhite;
            LedBlue = vm.LedBlue;
            EnableBlink = vm.EnableBlink;
            Enable1 = vm.Enable1;
            Enable2 = vm.Enable2;
            Enable3 = vm.Enable3;
        }
        #endregion

        #region OnSave()
        /// <summary>
        /// Writes the seven properties into the option's Value fields; until then, edits live only
        /// in this view model.
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null) return;

            _opt.Brightness.Value = Brightness;
            _opt.LedWhite.Value = LedWhite;
            _opt.LedBlue.Value = LedBlue;
            _opt.EnableBlink.Value = EnableBlink;
            _opt.Enable1.Value = Enable1;
            _opt.Enable2.Value = Enable2;
            _opt.Enable3.Value = Enable3;
        }
        #endregion
        #endregion

        #region Properties
        #region BrightnessList
        public IDictionary<int, string> BrightnessList
        {
            #region get
            get
            {
                return _brightnessList;
            }
            #endregion
            #region set
            set
            {
                // Equals(object, object) handles null on either side, and an equal list raises no
                // notification.
                if (Equals(_brightnessList, value)) return;

                _brightnessList = value;
                OnPropertyChanged("BrightnessList");
            }
            #endregion
        }
        private IDictionary<int, string> _brightnessList;
        #endregion

        #region LedWhiteList
        public IDictionary<int, string> LedWhiteList
        {
            #region get
            get
            {
                return _ledWhiteList;
            }
            #endregion
            #region set
            set
            {
                if (Equals(_ledWhiteList, value)) return;

                _ledWhiteList = value;
                OnPropertyChanged("LedWhiteList");
            }
            #endregion
        }
        private IDictionary<int, string> _ledWhiteList;
        #endregion

        #region LedBlueList
        public IDictionary<int, string> LedBlueList
        {
            #region get
            get
            {
                return _ledBlueList;
            }
            #endregion
            #region set
            set
            {
                if (Equals(_ledBlueList, value)) return;

                _ledBlueList = value;
                OnPropertyChanged("LedBlueList");
            }
            #endregion
        }
        private IDictionary<int, string> _ledBlueList;
        #endregion

        #region Brightness
        /// <summary>
        /// Selected brightness as an int, moved between the option and other panels by OnUndo,
        /// OnDefault, OnCopyFrom and OnSave.
        /// </summary>
        public int Brightness
        {
            #region Get
            get
            {
                return _brightness;
            }
            #endregion

            #region Set
            set
            {
                // The guard stops, for example, OnUndo assigning 1 over an existing 1 from raising
                // PropertyChanged.
                if (_brightness == value) return;

                _brightness = value;
                OnPropertyChanged("Brightness");
            }
            #endregion
        }
        private int _brightness;
        #endregion

        #region LedWhite
        public int LedWhite
        {
            #region Get
            get
            {
                return _ledWhite;
            }
            #endregion

            #region Set
            set
            {
                if (_ledWhite == value) return;

                _ledWhite = value;
                OnPropertyChanged("LedWhite");
            }
            #endregion
        }
        private int _ledWhite;
        #endregion

        #region LedBlue
        public int LedBlue
        {
            #region Get
            get
            {
                return _ledBlue;
            }
            #endregion

            #region Set
            set
            {
                if (_ledBlue == value) return;

                _ledBlue = value;
                OnPropertyChanged("LedBlue");
            }
            #endregion
        }
        private int _ledBlue;
        #endregion

        #region EnableBlink
        /// <summary>
        /// Blink flag, copied one-to-one with the option field of the same name, as are Enable1 to
        /// Enable3.
        /// </summary>
        public bool EnableBlink
        {
            #region Get
            get
            {
                return _enableBlink;
            }
            #endregion

            #region Set
            set
            {
                // Plain bool comparison: setting true twice in a row notifies only once.
                if (_enableBlink == value) return;

                _enableBlink = value;
                OnPropertyChanged("EnableBlink");
            }
            #endregion
        }
        private bool _enableBlink;
        #endregion

        #region Enable1
        public bool Enable1
        {
            #region Get
            get
            {
                return _enable1;
            }
            #endregion

            #region Set
            set
            {
                if (_enable1 == value) return;

                _enable1 = value;
                OnPropertyChanged("Enable1");
            }
            #endregion
        }
        private bool _enable1;
        #endregion

        #region Enable2
        public bool Enable2
        {
            #region Get
            get
            {
                return _enable2;
            }
            #endregion

            #region Set
            set
            {
                if (_enable2 == value) return;

                _enable2 = value;
                OnPropertyChanged("Enable2");
            }
            #endregion
        }
        private bool _enable2;
        #endregion

        #region Enable3
        public bool Enable3
        {
            #region Get
            get
            {
                return _enable3;
            }
            #endregion

            #region Set
            set
            {
                if (_enable3 == value) return;

                _enable3 = value;
                OnPropertyChanged("Enable3");
            }
            #endregion
        }
        /// <summary>
        /// Defaults to false until OnUndo, OnDefault or OnCopyFrom assigns a value.
        /// </summary>
        private bool _enable3;
        #endregion
        #endregion
    }
}
