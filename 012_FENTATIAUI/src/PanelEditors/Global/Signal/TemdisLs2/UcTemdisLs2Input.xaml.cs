/*
 * Edits a TemdisLs2 input signal. The view model takes a TemdisLs2Input option on load, exposes
 * its long time, very long time, action and type for binding, and writes edits back on save. Undo
 * reloads the option's current values, Default loads its defaults, and CopyFrom takes values from
 * another panel of the same kind. Setting Type calls UpdateVisibility, and OnUpdateVisibility
 * rebuilds the action list and picks the push-button or local-function area from WorkMode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.TemdisLs2;

namespace FENTATIA.UI.PanelEditors.Global.Signal.TemdisLs2{
    /// <summary>
    /// Interaction logic for UcTemdisLs2Input.xaml
    /// </summary>
    public partial class UcTemdisLs2Input : UserControl, IGlobalEditorPanel {
        public UcTemdisLs2Input(){
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel(){
            return ViewModel;
        }

        /// <summary>
        /// Null when DataContext is not a UcTemdisLs2InputViewModel, since the as-cast yields null
        /// rather than throwing.
        /// </summary>
        private UcTemdisLs2InputViewModel ViewModel{get{return DataContext as UcTemdisLs2InputViewModel;}}

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }

    /// <summary>
    /// Edits go to local properties; the option object is touched only in OnUndo, OnDefault and
    /// OnSave, so values stay unsaved until OnSave runs.
    /// </summary>
    public class UcTemdisLs2InputViewModel : GlobalPanelBaseSignalViewModel {
        /// <summary>
        /// Null until OnLoad runs, and also when Option is not a TemdisLs2Input; every option-based
        /// step then returns without changes.
        /// </summary>
        private TemdisLs2Input _opt = null;

        /// <summary>
        /// WorkModeList key 0 is the value OnUpdateVisibility treats as push-button mode; any other
        /// key, such as 1, selects local mode.
        /// </summary>
        public UcTemdisLs2InputViewModel() {
            WorkModeList = new Dictionary<int, String>();
            WorkModeList.Add(0, "Push button");
            WorkModeList.Add(1, "Local function");

            ActionList = new Dictionary<int, String>();
            ActionList.Add(0, "Show time");
            ActionList.Add(1, "Show room temperature");
            ActionList.Add(2, "Toggle off / T1");
            ActionList.Add(3, "Show outdoor temperature");
            ActionList.Add(4, "Not used");
        }

        protected override void OnLoad() {
            _opt = Option as TemdisLs2Input;
        }

        /// <summary>
        /// Discards unsaved edits by reloading the option's stored values; assigning Type here also
        /// refreshes visibility when it changed.
        /// </summary>
        protected override void OnUndo() {
            if (_opt == null) {
                return;
            }
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Action = _opt.Action.Value;
            Type = _opt.Type.Value;
        }

        protected override void OnDefault() {
            if (_opt == null) {
                return;
            }
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Action = _opt.Action.Default;
            Type = _opt.Type.Default;
        }

        /// <summary>
        /// Copies only from a panel whose view model is this same type; for any other type, or a
        /// null view model, nothing changes. Type is assigned last, so a visibility refresh sees
        /// the other copied values.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp) {
            UcTemdisLs2InputViewModel vm = gp.GetViewModel() as UcTemdisLs2InputViewModel;
            if (vm == null) {
                return;
            }
            TimeLong = vm.TimeLong;
            TimeVeryLong = vm.TimeVeryLong;
            Action = vm.Action;
            Type = vm.Type;
        }

        /// <summary>
        /// Writes the edits into the option taken in OnLoad; with no option, nothing is written.
        /// Type is not written, so it stays as it was loaded.
        /// </summary>
        protected override void OnSave() {
            if (_opt == null) {
                return;
            }
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Action.Value = Action;
        }

        IDictionary<int, string> _workModeList;
        public IDictionary<int, string> WorkModeList
        {
            get
            {
                return _workModeList;
            }
            set
            {
                // object.Equals compares the dictionaries by reference, so assigning a new
                // dictionary with the same entries still raises the change.
                if (Equals(_workModeList, value))
                    return;
                _workModeList = value;
                OnPropertyChanged("WorkModeList");
            }
        }

        IDictionary<int, string> _actionList;
        public IDictionary<int, string> ActionList
        {
            get
            {
                return _actionList;
            }
            set
            {
                if (Equals(_actionList, value))
                    return;
                _actionList = value;
                OnPropertyChanged("ActionList");
            }
        }

        double _TimeLong;
        public double TimeLong
        {
            get { return _TimeLong; }
            set
            {
                if (_TimeLong == value)
                    return;
                _TimeLong = value;
                OnPropertyChanged("TimeLong");
            }
        }

        double _TimeVeryLong;
        public double TimeVeryLong
        {
            get { return _TimeVeryLong; }
            set
            {
                if (_TimeVeryLong == value)
                    return;
                _TimeVeryLong = value;
                OnPropertyChanged("TimeVeryLong");
            }
        }

        int _Action;
        public int Action
        {
            get { return _Action; }
            set
            {
                if (_Action == value)
                    return;
                _Action = value;
                OnPropertyChanged("Action");
            }
        }

        string _Type;
        public string Type
        {
            get { return _Type; }
            set
            {
                // Among the properties here, only Type calls UpdateVisibility, so changing the
                // times or Action leaves the shown areas and action list as they are.
                if (_Type != value)
                {
                    _Type = value;
                    OnPropertyChanged("Type");
                    UpdateVisibility();
                }
            }
        }

        Visibility _visibilityPushbutton = Visibility.Visible;
        public Visibility VisibilityPushbutton
        {
            get
            {
                return _visibilityPushbutton;
            }
            set
            {
                if (_visibilityPushbutton == value)
                    return;
                _visibilityPushbutton = value;
                OnPropertyChanged("VisibilityPushbutton");
            }
        }

        /// <summary>
        /// Left at its default, Visibility.Visible (the enum's zero value), so both areas start
        /// visible until visibility is updated.
        /// </summary>
        Visibility _visibilityLocalMode;
        public Visibility VisibilityLocalMode
        {
            get
            {
                return _visibilityLocalMode;
            }
            set
            {
                if (_visibilityLocalMode == value)
                    return;
                _visibilityLocalMode = value;
                OnPropertyChanged("VisibilityLocalMode");
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, so the ActionList setter always sees a new
        /// reference and raises its change. WorkMode 0 shows the push-button area and collapses the
        /// local-mode area; any other value, such as 1, does the reverse.
        /// </summary>
        protected override void OnUpdateVisibility() {
            Dictionary<int, String> acList = new Dictionary<int, String>();
            if ((Type != null) && (Type == "U")) {
                acList.Add(0, "Show time");
                acList.Add(1, "Show room temperature");
                acList.Add(2, "Toggle off / T1");
                acList.Add(3, "Show outdoor temperature");
                acList.Add(4, "Not used");
            } else {
                acList.Add(0, "Show time");
                acList.Add(1, "Show room temperature");
                acList.Add(2, "Toggle off / T1");
                acList.Add(3, "Show outdoor temperature");
                acList.Add(4, "Not used");
            }
            ActionList = acList;
            if (WorkMode == 0) {
                VisibilityPushbutton = Visibility.Visible;
                VisibilityLocalMode = Visibility.Collapsed;
            } else {
                VisibilityPushbutton = Visibility.Collapsed;
                VisibilityLocalMode = Visibility.Visible;
            }
        }
    }
}
