/*
 * Edits a relay's safe mode, on and off times, and a timeout index, keeping local copies of a
 * ReleSafeTimeout option. OnLoad caches the option, and after that undo and default read values
 * from it, save writes them back, and copy pulls them from another panel of this type. A change of
 * SafeMode raises a visibility refresh, after which the time fields are shown only for mode 3.
 * Timeout is an index into TimeoutList, not a number of seconds.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.ReleSafeTimeout;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafeTimeout
{
    public class ReleSafeTimeoutViewModel : GlobalPanelBaseSinViewModel
    {
        private ReleSafeTimeout _opt;
        private IDictionary<int, string> _SafeModeList;
        private IDictionary<int, string> _TimeoutList;
        private int _SafeMode;
        private int _TimeOn;
        private int _TimeOff;
        private Visibility _VisibilityTime;
        private int _Timeout;

        /// <summary>
        /// Seconds symbol taken from the engineering-unit singleton once per instance, then
        /// appended to each non-zero TimeoutList label.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);

        public ReleSafeTimeoutViewModel()
            : base()
        {
            // The order here differs from ReleSafeViewModel: key 0 is MantainStatus and AlwaysOn
            // moves to key 1. Only key 3, Recycling, keeps the same place, and it is the one
            // OnUpdateVisibility tests.
            this.SafeModeList = new Dictionary<int, string>();
            this.SafeModeList.Add(0, Keys.PanelComboBox.MantainStatus);
            this.SafeModeList.Add(1, Keys.PanelComboBox.AlwaysOn);
            this.SafeModeList.Add(2, Keys.PanelComboBox.AlwaysOff);
            this.SafeModeList.Add(3, Keys.PanelComboBox.Recycling);

            // Keys 0 to 5 are the stored Timeout values. Key 0 shows the fixed text Disabled, and
            // key 2 shows "10 " followed by the seconds symbol.
            this.TimeoutList = new Dictionary<int, string>();
            this.TimeoutList.Add(0, "Disabled");
            this.TimeoutList.Add(1, "5 " + sec);
            this.TimeoutList.Add(2, "10 " + sec);
            this.TimeoutList.Add(3, "20 " + sec);
            this.TimeoutList.Add(4, "30 " + sec);
            this.TimeoutList.Add(5, "60 " + sec);
        }

        protected override void OnLoad()
        {
            // A non-ReleSafeTimeout Option leaves _opt null, so the guarded hooks below do
            // nothing.
            _opt = Option as ReleSafeTimeout;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            // SafeMode is assigned first, and its setter refreshes visibility before the times and
            // the timeout are restored.
            SafeMode = _opt.SafeMode.Value;
            TimeOn = _opt.TimeOn.Value;
            TimeOff = _opt.TimeOff.Value;
            Timeout = _opt.Timeout.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            // Sets the view-model values to the option defaults; the option itself changes only in
            // OnSave.
            SafeMode = _opt.SafeMode.Default;
            TimeOn = _opt.TimeOn.Default;
            TimeOff = _opt.TimeOff.Default;
            TimeOff = _opt.TimeOff.Default;
            Timeout = _opt.Timeout.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A null or differently typed view model from the other panel means nothing is copied.
            ReleSafeTimeoutViewModel vm = gp.GetViewModel() as ReleSafeTimeoutViewModel;

            if (vm == null)
                return;

            SafeMode = vm.SafeMode;
            TimeOn = vm.TimeOn;
            TimeOff = vm.TimeOff;
            Timeout = vm.Timeout;
        }

        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // Stores all four edited values in the cached option, which undo later reads from.
            _opt.SafeMode.Value = SafeMode;
            _opt.TimeOn.Value = TimeOn;
            _opt.TimeOff.Value = TimeOff;
            _opt.Timeout.Value = Timeout;
        }

        public IDictionary<int, string> SafeModeList
        {
            get
            {
                return _SafeModeList;
            }
            set
            {
                // Dictionaries compare by reference here, so any new dictionary instance counts as
                // a change.
                if (object.Equals(_SafeModeList, value))
                    return;

                _SafeModeList = value;
                OnPropertyChanged("SafeModeList");
            }
        }

        public IDictionary<int, string> TimeoutList
        {
            get
            {
                return _TimeoutList;
            }
            set
            {
                if (object.Equals(_TimeoutList, value))
                    return;

                _TimeoutList = value;
                OnPropertyChanged("TimeoutList");
            }
        }

        public int SafeMode
        {
            get
            {
                return _SafeMode;
            }
            set
            {
                // Example: a change from 2 to 3 stores the value, notifies, and refreshes
                // visibility. An equal value skips all of these.
                if (_SafeMode != value)
                {
                    _SafeMode = value;
                    OnPropertyChanged("SafeMode");
                    // Raised only after a real change; the override below decides VisibilityTime
                    // from the new mode.
                    UpdateVisibility();

                }
            }
        }

        public int TimeOn
        {
            get
            {
                return _TimeOn;
            }
            set
            {
                if (_TimeOn == value)
                    return;

                _TimeOn = value;
                OnPropertyChanged("TimeOn");
            }
        }

        public int TimeOff
        {
            get
            {
                return _TimeOff;
            }
            set
            {
                if (_TimeOff == value)
                    return;

                _TimeOff = value;
                OnPropertyChanged("TimeOff");
            }
        }

        public Visibility VisibilityTime
        {
            get
            {
                return _VisibilityTime;
            }
            set
            {
                if (_VisibilityTime == value)
                    return;

                _VisibilityTime = value;
                OnPropertyChanged("VisibilityTime");
            }
        }

        protected override void OnUpdateVisibility()
        {
            // Only 3 (Recycling) makes the time fields visible. Every other value, including keys
            // outside 0 to 3, collapses them.
            if (SafeMode == 3)
                VisibilityTime = Visibility.Visible;
            else
                VisibilityTime = Visibility.Collapsed;
        }

        public int Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                // Timeout holds the TimeoutList key, so with the list above its meaningful range
                // is 0 to 5.
                if (_Timeout == value)
                    return;

                _Timeout = value;
                OnPropertyChanged("Timeout");
            }
        }
    }
}
