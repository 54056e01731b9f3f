/*
 * Edits a StandardCounterSwitchPush option through three integer-keyed lists for selection and
 * five editable values: NoNc, TimeLong, TimeVeryLong, Filter and Weight. The constructor fills the
 * lists, OnLoad keeps the option taken from Option, OnUndo and OnDefault load the five values from
 * its Values or Defaults, and OnSave writes them back. OnCopyFrom copies the same five values from
 * another view model of this type. OnUpdateVisibility shows exactly one of three groups, counter,
 * switch or push button, according to WorkMode.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdCounterSwitchPushButtonViewModel : GlobalPanelBaseSignalViewModel
    {
        #region Field
        /// <summary>
        /// Null when Option is not a StandardCounterSwitchPush, which makes Undo, Default and Save
        /// do nothing.
        /// </summary>
        private StandardCounterSwitchPush _opt;
        private IDictionary<int, string> _workModeList;
        private IDictionary<int, string> _noNcList;
        private IDictionary<int, string> _filterList;
        private int _noNc;
        private double _timeLong;
        private double _timeVeryLong;
        private int _filter;
        private int _weight;
        private Visibility _visibilityPush;

        private Visibility _visibilitySwitch;
        #endregion

        #region Event handler
        public UcStdCounterSwitchPushButtonViewModel()
        {
            // Each list maps an integer setting value to an entry of Keys.PanelComboBox:
            // WorkModeList uses keys 0 to 2, NoNcList 0 and 1, FilterList 0 to 2.
            this.WorkModeList = new Dictionary<int, string>();
            this.WorkModeList.Add(0, Keys.PanelComboBox.Counter);
            this.WorkModeList.Add(1, Keys.PanelComboBox.Switch);
            this.WorkModeList.Add(2, Keys.PanelComboBox.PushButton);

            this.NoNcList = new Dictionary<int, string>();
            this.NoNcList.Add(0, Keys.PanelComboBox.NO);
            this.NoNcList.Add(1, Keys.PanelComboBox.NC);

            this.FilterList = new Dictionary<int, string>();
            this.FilterList.Add(0, Keys.PanelComboBox.LowM);
            this.FilterList.Add(1, Keys.PanelComboBox.MediumM);
            this.FilterList.Add(2, Keys.PanelComboBox.HighM);

        }

        protected override void OnLoad()
        {
            _opt = Option as StandardCounterSwitchPush;
        }

        protected override void OnUndo()
        {
            if (_opt == null) return;

            // Only these five values are reloaded; WorkMode and the visibility properties are left
            // as they are.
            NoNc = _opt.NoNc.Value;
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Filter = _opt.Filter.Value;
            Weight = _opt.Weight.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null) return;

            NoNc = _opt.NoNc.Default;
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Filter = _opt.Filter.Default;
            Weight = _opt.Weight.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A view model of another type makes the copy do nothing; WorkMode is not copied.
            if (gp.GetViewModel() is not UcStdCounterSwitchPushButtonViewModel std) return;

            NoNc = std.NoNc;
            TimeLong = std.TimeLong;
            TimeVeryLong = std.TimeVeryLong;
            Filter = std.Filter;
            Weight = std.Weight;
        }

        protected override void OnSave()
        {
            if (_opt == null) return;

            // Writing back covers the same five values that Undo and Default load, so nothing else
            // in the option changes.
            _opt.NoNc.Value = NoNc;
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Filter.Value = Filter;
            _opt.Weight.Value = Weight;
        }
        #endregion

        #region Properies
        /// <summary>
        /// 动作模式
        /// </summary>
        public IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                // Equals on two dictionaries compares references, so assigning a new dictionary
                // with the same entries still raises a notification.
                if (Equals(_workModeList, value)) return;
                _workModeList = value;
                OnPropertyChanged(nameof(WorkModeList));
            }
        }

        /// <summary>
        /// 常态
        /// </summary>
        public IDictionary<int, string> NoNcList
        {
            get { return _noNcList; }
            set
            {
                if (Equals(_noNcList, value)) return;
                _noNcList = value;
                OnPropertyChanged(nameof(NoNcList));
            }
        }


        /// <summary>
        /// 防抖器
        /// </summary>
        public IDictionary<int, string> FilterList
        {
            get { return _filterList; }
            set
            {
                if (Equals(_filterList, value)) return;
                _filterList = value;
                OnPropertyChanged(nameof(FilterList));
            }
        }

        public int NoNc
        {
            get { return _noNc; }
            set
            {
                // Both sides are ints, so Equals compares their values and an unchanged value
                // raises no notification.
                if (Equals(_noNc, value)) return;
                _noNc = value;
                OnPropertyChanged(nameof(NoNc));
            }
        }

        public double TimeLong
        {
            get { return _timeLong; }
            set
            {
                // The comparison uses ==, so NaN never equals itself and notifies on every
                // assignment; TimeVeryLong behaves the same way.
                if (_timeLong == value) return;
                _timeLong = value;
                OnPropertyChanged(nameof(TimeLong));
            }
        }


        public double TimeVeryLong
        {
            get { return _timeVeryLong; }
            set
            {
                if (_timeVeryLong == value) return;
                _timeVeryLong = value;
                OnPropertyChanged(nameof(TimeVeryLong));
            }
        }

        public int Filter
        {
            get { return _filter; }
            set
            {
                if (Equals(_filter, value)) return;
                _filter = value;
                OnPropertyChanged(nameof(Filter));
            }
        }

        public int Weight
        {
            get { return _weight; }
            set
            {
                if (Equals(_weight, value)) return;
                _weight = value;
                OnPropertyChanged(nameof(Weight));
            }
        }
        public Visibility VisibilityPush
        {
            get { return _visibilityPush; }
            set
            {
                // Visibility is an enum, so Equals compares the values.
                if (Equals(_visibilityPush, value)) return;
                _visibilityPush = value;
                OnPropertyChanged(nameof(VisibilityPush));
            }
        }


        public Visibility VisibilitySwitch
        {
            get { return _visibilitySwitch; }
            set
            {
                if (Equals(_visibilitySwitch, value)) return;
                _visibilitySwitch = value;
                OnPropertyChanged(nameof(VisibilitySwitch));
            }
        }
        #endregion
        protected override void OnUpdateVisibility()
        {
            // Exactly one group is Visible in each case. If WorkMode equals the Counter value,
            // only the counter group shows. If it equals the Switch value, only the switch group
            // shows. Any other value, including one outside the enum, shows the push-button group.
            if (this.WorkMode == (int)StandardCounterSwitchPushModel.Counter)
            {
                this.VisibilityCounter = Visibility.Visible;
                this.VisibilitySwitch = Visibility.Collapsed;
                this.VisibilityPush = Visibility.Collapsed;
            }
            else if (this.WorkMode == (int)StandardCounterSwitchPushModel.Switch)
            {
                this.VisibilityCounter = Visibility.Collapsed;
                this.VisibilitySwitch = Visibility.Visible;
                this.VisibilityPush = Visibility.Collapsed;
            }
            else
            {
                this.VisibilityCounter = Visibility.Collapsed;
                this.VisibilitySwitch = Visibility.Collapsed;
                this.VisibilityPush = Visibility.Visible;
            }
        }


    }
}
