/*
 * Edits a StandardSwitchPush option: the NO/NC contact, the filter level and two time values, plus
 * which group of controls the view shows. OnLoad binds the option, OnUndo and OnDefault fill the
 * four properties from its stored or default values, and OnCopyFrom takes them from another panel
 * of the same type. OnSave writes them back. OnUpdateVisibility turns WorkMode into the two
 * Visibility properties so that only the push-button or only the switch controls appear.
 * WorkModeList supplies the labels for that choice, but WorkMode is not among the values loaded or
 * saved here.
 */
using System.Windows;
using FENTATIA.Assets;
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdSwitchPushButtonViewModel : GlobalPanelBaseSignalViewModel
    {
        private StandardSwitchPush _opt;

        /// <summary>
        /// Key 0 is labelled PushButton and key 1 Switch, matching the WorkMode == 0 test in
        /// OnUpdateVisibility.
        /// </summary>
        private IDictionary<int, string> _workModeList;

        private IDictionary<int, string> _noNcList;

        /// <summary>
        /// Three keys, 0 to 2, labelled LowM, MediumM and HighM; Filter holds one of them.
        /// </summary>
        private IDictionary<int, string> _filterList;

        private int _noNc;

        private double _timeLong;

        private double _timeVeryLong;

        private int _filter;

        /// <summary>
        /// Both visibility fields start as Visibility.Visible, the enum's zero value, until
        /// OnUpdateVisibility first runs.
        /// </summary>
        private Visibility _visibilityPush;

        private Visibility _visibilitySwitch;

        /// <summary>
        /// All three lists are filled here in the constructor, so they already exist when OnLoad
        /// runs.
        /// </summary>
        public UcStdSwitchPushButtonViewModel()
        {
            WorkModeList = new Dictionary<int, string>();
            WorkModeList.Add(0, (string)Localization.Keys.PanelComboBox.PushButton);
            WorkModeList.Add(1, (string)Localization.Keys.PanelComboBox.Switch);
            NoNcList = new Dictionary<int, string>();
            NoNcList.Add(0, (string)Localization.Keys.PanelComboBox.NO);
            NoNcList.Add(1, (string)Localization.Keys.PanelComboBox.NC);
            FilterList = new Dictionary<int, string>();
            FilterList.Add(0, (string)Localization.Keys.PanelComboBox.LowM);
            FilterList.Add(1, (string)Localization.Keys.PanelComboBox.MediumM);
            FilterList.Add(2, (string)Localization.Keys.PanelComboBox.HighM);
        }
        protected override void OnLoad()
        {
            // When Option is not a StandardSwitchPush, _opt stays null, and undo, default and save
            // leave everything as it is.
            _opt = (Option as StandardSwitchPush);
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            NoNc = _opt.NoNc.Value;
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Filter = _opt.Filter.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            NoNc = _opt.NoNc.Default;
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Filter = _opt.Filter.Default;
        }

        /// <summary>
        /// Copies only the four option values and leaves the visibility pair to OnUpdateVisibility.
        /// Nothing is written to the option until OnSave runs.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdSwitchPushButtonViewModel stdSwitchPushButtonViewModel))
                return;
            NoNc = stdSwitchPushButtonViewModel.NoNc;
            TimeLong = stdSwitchPushButtonViewModel.TimeLong;
            TimeVeryLong = stdSwitchPushButtonViewModel.TimeVeryLong;
            Filter = stdSwitchPushButtonViewModel.Filter;
        }

        /// <summary>
        /// Writes the same four fields that OnUndo reads, so an undo after a save restores what was
        /// just saved.
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.NoNc.Value = NoNc;
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Filter.Value = Filter;
        }

        public IDictionary<int, string> WorkModeList
        {
            get
            {
                return _workModeList;
            }
            set
            {
                var val = value;
                if (object.Equals(_workModeList, val))
                    return;
                _workModeList = val;
                OnPropertyChanged("WorkModeList");
            }
        }

        public IDictionary<int, string> NoNcList
        {
            get
            {
                return _noNcList;
            }
            set
            {
                var val = value;
                if (object.Equals(_noNcList, val))
                    return;
                _noNcList = val;
                OnPropertyChanged("NoNcList");
            }
        }

        public IDictionary<int, string> FilterList
        {
            get
            {
                return _filterList;
            }
            set
            {
                var val = value;
                if (object.Equals(_filterList, val))
                    return;
                _filterList = val;
                OnPropertyChanged("FilterList");
            }
        }

        /// <summary>
        /// Holds a key of NoNcList: 0 for NO, 1 for NC.
        /// </summary>
        public int NoNc
        {
            get
            {
                return _noNc;
            }
            set
            {
                var num = value;
                if (_noNc == num)
                    return;
                _noNc = num;
                OnPropertyChanged("NoNc");
            }
        }

        public double TimeLong
        {
            get
            {
                return _timeLong;
            }
            set
            {
                var val = value;
                // Exact equality on doubles: assigning the same number raises no notification,
                // while NaN never equals itself and so always notifies.
                if (_timeLong == val)
                    return;
                _timeLong = val;
                OnPropertyChanged("TimeLong");
            }
        }

        public double TimeVeryLong
        {
            get
            {
                return _timeVeryLong;
            }
            set
            {
                var val = value;
                if (_timeVeryLong == val)
                    return;
                _timeVeryLong = val;
                OnPropertyChanged("TimeVeryLong");
            }
        }

        public int Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                var num = value;
                if (_filter == num)
                    return;
                _filter = num;
                OnPropertyChanged("Filter");
            }
        }

        /// <summary>
        /// Set by OnUpdateVisibility; it is never read from or written to the option.
        /// </summary>
        public Visibility VisibilityPush
        {
            get
            {
                return _visibilityPush;
            }
            set
            {
                var visibility = value;
                if (_visibilityPush == visibility)
                    return;
                _visibilityPush = visibility;
                OnPropertyChanged("VisibilityPush");
            }
        }

        public Visibility VisibilitySwitch
        {
            get
            {
                return _visibilitySwitch;
            }
            set
            {
                var visibility = value;
                if (_visibilitySwitch == visibility)
                    return;
                _visibilitySwitch = visibility;
                OnPropertyChanged("VisibilitySwitch");
            }
        }

        /// <summary>
        /// Any WorkMode other than 0 counts as switch. For example, 1 or an out-of-range 5
        /// collapses the push-button controls and shows the switch ones. Each setter notifies only
        /// on change, so running this again with the same WorkMode raises nothing.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            if (WorkMode == 0)
            {
                VisibilityPush = Visibility.Visible;
                VisibilitySwitch = Visibility.Collapsed;
            }
            else
            {
                VisibilityPush = Visibility.Collapsed;
                VisibilitySwitch = Visibility.Visible;
            }
        }
    }
}
