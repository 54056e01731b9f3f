/*
 * Holds the view model for an SHGDimmerInput signal option. It exposes two timing values, an
 * action index and a dimmer index, plus fixed int-to-label lists for combo boxes. The constructor
 * fills the lists, and OnLoad caches Option as SHGDimmerInput. Undo, default and save go through
 * that cached reference, while copy reads another panel's view model of the same type.
 * OnUpdateVisibility picks which of two groups is visible from the inherited WorkMode, using the
 * same 0-or-other split the work-mode list offers.
 */
using FENTATIA.Localization;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.SHG
{
    public class UcSHGDimmerInputViewModel : GlobalPanelBaseSignalViewModel
    {
        /// <summary>
        /// Null until OnLoad runs, and it stays null if Option is not an SHGDimmerInput. In that
        /// case undo, default and save return at once.
        /// </summary>
        private SHGDimmerInput _opt;

        /// <summary>
        /// Lookup tables: each int key is the value stored in the option, and each string is the
        /// label shown for it.
        /// </summary>
        private IDictionary<int, string> _workModeList;
        private IDictionary<int, string> _dimmerList;
        private IDictionary<int, string> _actionList;

        private double _timeLong;
        private double _timeVeryLong;
        private int _action;
        private int _dimmer;

        /// <summary>
        /// Both fields start at Visibility.Visible, the enum's default value, until
        /// OnUpdateVisibility collapses one of them.
        /// </summary>
        private Visibility _visibilityPushbutton;
        private Visibility _visibilityLocalMode;

        public UcSHGDimmerInputViewModel()
        {
            WorkModeList = new Dictionary<int, string>();
            // Key 0 matches the branch of OnUpdateVisibility that shows the pushbutton group. Key
            // 1 falls into the branch that shows the local-mode group.
            WorkModeList.Add(0, Keys.Tags.VarName.DigitalInput.Push);
            WorkModeList.Add(1, Keys.Tags.VarName.DigitalInput.GlassD);
            DimmerList = new Dictionary<int, string>();
            // Keys are zero-based while labels count from one, so a stored Dimmer of 2 is shown as
            // "3".
            DimmerList.Add(0, "1");
            DimmerList.Add(1, "2");
            DimmerList.Add(2, "3");
            DimmerList.Add(3, "4");
            ActionList = new Dictionary<int, string>();
            ActionList.Add(0, "Off");
            ActionList.Add(1, "S1");
            // Entry 2 joins the toggle label from Keys.PanelComboBox with the literal " Off / S1".
            // Entry 8 is taken from Keys.PanelComboBox.SelectDimmer, and the others are literal
            // text.
            ActionList.Add(2, (string)Keys.PanelComboBox.Toggle + " Off / S1");
            ActionList.Add(3, "S2");
            ActionList.Add(4, "S3");
            ActionList.Add(5, "S4");
            ActionList.Add(6, "S5");
            ActionList.Add(7, "100%");
            ActionList.Add(8, Keys.PanelComboBox.SelectDimmer);
        }

        protected override void OnLoad()
        {
            _opt = Option as SHGDimmerInput;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            // Only these four values are restored from the option; WorkMode is not assigned in
            // this method.
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Action = _opt.Action.Value;
            Dimmer = _opt.Dimmer.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Action = _opt.Action.Default;
            Dimmer = _opt.Dimmer.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copying from a panel whose view model is null or not a UcSHGDimmerInputViewModel
            // does nothing.
            if (!(gp.GetViewModel() is UcSHGDimmerInputViewModel vm))
                return;

            TimeLong = vm.TimeLong;
            TimeVeryLong = vm.TimeVeryLong;
            Action = vm.Action;
            Dimmer = vm.Dimmer;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // Writes the four edited values back. Undo after a save therefore returns these saved
            // values.
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Action.Value = Action;
            _opt.Dimmer.Value = Dimmer;
        }

        public IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                // object.Equals on dictionaries compares references. Assigning a new dictionary
                // with the same entries still raises PropertyChanged.
                if (Equals(_workModeList, value))
                    return;
                _workModeList = value;
                OnPropertyChanged(nameof(WorkModeList));
            }
        }

        public IDictionary<int, string> DimmerList
        {
            get { return _dimmerList; }
            set
            {
                if (Equals(_dimmerList, value))
                    return;
                _dimmerList = value;
                OnPropertyChanged(nameof(DimmerList));
            }
        }

        public IDictionary<int, string> ActionList
        {
            get { return _actionList; }
            set
            {
                if (Equals(_actionList, value))
                    return;
                _actionList = value;
                OnPropertyChanged(nameof(ActionList));
            }
        }

        public double TimeLong
        {
            get { return _timeLong; }
            set
            {
                // Exact comparison: re-applying the same time on undo raises nothing, and any
                // different value notifies bindings.
                if (_timeLong == value)
                    return;
                _timeLong = value;
                OnPropertyChanged(nameof(TimeLong));
            }
        }

        public double TimeVeryLong
        {
            get { return _timeVeryLong; }
            set
            {
                if (_timeVeryLong == value)
                    return;
                _timeVeryLong = value;
                OnPropertyChanged(nameof(TimeVeryLong));
            }
        }

        public int Action
        {
            get { return _action; }
            set
            {
                if (_action == value)
                    return;
                _action = value;
                OnPropertyChanged(nameof(Action));
            }
        }

        public int Dimmer
        {
            get { return _dimmer; }
            set
            {
                if (_dimmer == value)
                    return;
                _dimmer = value;
                OnPropertyChanged(nameof(Dimmer));
            }
        }
        public Visibility VisibilityPushbutton
        {
            get { return _visibilityPushbutton; }
            set
            {
                if (_visibilityPushbutton == value)
                    return;
                _visibilityPushbutton = value;
                OnPropertyChanged(nameof(VisibilityPushbutton));
            }
        }
        public Visibility VisibilityLocalMode
        {
            get { return _visibilityLocalMode; }
            set
            {
                if (_visibilityLocalMode == value)
                    return;
                _visibilityLocalMode = value;
                OnPropertyChanged(nameof(VisibilityLocalMode));
            }
        }

        protected override void OnUpdateVisibility()
        {
            // Any value other than 0 counts as the second mode. For example, 1 or an out-of-range
            // 5 both show the local-mode group and collapse the pushbutton group.
            if (WorkMode == 0)
            {
                VisibilityPushbutton = Visibility.Visible;
                VisibilityLocalMode = Visibility.Collapsed;
            }
            else
            {
                VisibilityPushbutton = Visibility.Collapsed;
                VisibilityLocalMode = Visibility.Visible;
            }
        }
    }
}
