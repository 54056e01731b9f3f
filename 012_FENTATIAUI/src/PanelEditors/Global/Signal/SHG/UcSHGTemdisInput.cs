/*
 * Sets up the editor panel for an SHGTemdisInput option. The control hands out its DataContext as
 * a UcSHGTemdisInputViewModel. That view model mirrors WorkMode, two timing values and an action
 * index, and offers fixed lookup lists for the work-mode and action combo boxes. OnLoad caches
 * Option as SHGTemdisInput, and undo, default and save go through that cached reference. Copy
 * reads another panel's view model instead of an option. OnUpdateVisibility shows either the
 * pushbutton or the local-mode group depending on WorkMode.
 */
using FENTATIA.Model.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;

using System.Windows.Controls;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.SHG;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.SHG
{
    /// <summary>
    /// Interaktionslogik für UcSHGTemdisInput.xaml
    /// </summary>
    public partial class UcSHGTemdisInput : UserControl, IGlobalEditorPanel
    {
        public UcSHGTemdisInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when DataContext is absent or not a UcSHGTemdisInputViewModel.
        /// </summary>
        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private UcSHGTemdisInputViewModel ViewModel
        {
            get { return DataContext as UcSHGTemdisInputViewModel; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    public class UcSHGTemdisInputViewModel : GlobalPanelBaseSignalViewModel
    {
        /// <summary>
        /// Null before OnLoad and whenever Option is not an SHGTemdisInput; undo, default and save
        /// then return without changes.
        /// </summary>
        private SHGTemdisInput _opt;

        /// <summary>
        /// Each int key is the stored option value and each string is its display label.
        /// </summary>
        private IDictionary<int, string> _workModeList;
        private IDictionary<int, string> _actionList;

        private double _timeLong;
        private double _timeVeryLong;
        private int _action;

        /// <summary>
        /// These start at Visibility.Visible, the enum default, until OnUpdateVisibility assigns
        /// them.
        /// </summary>
        private Visibility _visibilityPushbutton;
        private Visibility _visibilityLocalMode;
        private Visibility _visibilityAnalog;

        public UcSHGTemdisInputViewModel()
        {
            WorkModeList = new Dictionary<int, string>();
            // Key 0 is the only value OnUpdateVisibility treats as pushbutton mode; key 1 takes
            // the local-mode branch.
            WorkModeList.Add(0, Keys.PanelComboBox.PushButton);
            WorkModeList.Add(1, Keys.PanelComboBox.LocalFunction);
            ActionList = new Dictionary<int, string>();
            // Keys run from 0 to 4, so a stored Action of 4 is shown with the
            // Keys.PanelComboBox.ExtTemp label and 1 to 3 as T1 to T3.
            ActionList.Add(0, "Off");
            ActionList.Add(1, "T1");
            ActionList.Add(2, "T2");
            ActionList.Add(3, "T3");
            ActionList.Add(4, Keys.PanelComboBox.ExtTemp);
            // Called last, after WorkModeList and ActionList have both been filled.
            UpdateVisibility();
        }

        protected override void OnLoad()
        {
            _opt = Option as SHGTemdisInput;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            // WorkMode is restored together with the other three values, so the work-mode
            // selection also returns to its saved state.
            WorkMode = _opt.WorkMode.Value;
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Action = _opt.Action.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            // Every field, WorkMode included, takes its Default. The option itself stays unchanged
            // until OnSave.
            WorkMode = _opt.WorkMode.Default;
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Action = _opt.Action.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Skips the copy when the other panel's view model is null or of another type.
            // Otherwise WorkMode and the three other values are copied, including that panel's
            // unsaved edits.
            if (!(gp.GetViewModel() is UcSHGTemdisInputViewModel vm))
                return;

            WorkMode = vm.WorkMode;
            TimeLong = vm.TimeLong;
            TimeVeryLong = vm.TimeVeryLong;
            Action = vm.Action;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // All four values are written back; this is the only method here that changes the
            // option.
            _opt.WorkMode.Value = WorkMode;
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Action.Value = Action;
        }

        public IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                // Reference comparison: a fresh dictionary with identical entries still counts as
                // a change and raises PropertyChanged.
                if (Equals(_workModeList, value))
                    return;
                _workModeList = value;
                OnPropertyChanged(nameof(WorkModeList));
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
                // Only a changed value notifies bindings; NaN never compares equal, so it notifies
                // on every assignment.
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
        public Visibility VisibilityAnalog
        {
            get { return _visibilityAnalog; }
            set
            {
                if (_visibilityAnalog == value)
                    return;
                _visibilityAnalog = value;
                OnPropertyChanged(nameof(VisibilityAnalog));
            }
        }
    
        protected override void OnUpdateVisibility()
        {
            // WorkMode 0 shows only the pushbutton group, and any other value shows only the
            // local-mode group. VisibilityAnalog is set to Collapsed in both branches.
            if (WorkMode == 0)
            {
                VisibilityPushbutton = Visibility.Visible;
                VisibilityLocalMode = Visibility.Collapsed;
                VisibilityAnalog = Visibility.Collapsed;

            }
            else
            {
                VisibilityPushbutton = Visibility.Collapsed;
                VisibilityLocalMode = Visibility.Visible;
                VisibilityAnalog = Visibility.Collapsed;
            }
        }

    }
}
