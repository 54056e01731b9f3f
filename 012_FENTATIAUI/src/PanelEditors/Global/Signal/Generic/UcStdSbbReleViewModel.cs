/*
 * Edits two integer settings of a StandardSbbRele option, safe mode and local timeout, each picked
 * by key from a dictionary of display labels. OnLoad binds the option, OnUndo and OnDefault copy
 * its stored or default values into the properties, and OnCopyFrom takes them from another panel
 * with the same view model type. OnSave writes both back, and nothing reaches the option before it
 * runs. The two label properties read localized captions for the view.
 */
using System;
using FENTATIA.Assets;
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdSbbReleViewModel : GlobalPanelBaseSignalViewModel
    {
        private StandardSbbRele _opt;

        private IDictionary<int, string> _safeModeList;

        private int _safeMode;

        /// <summary>
        /// The key is the stored LocalTimeout, and its label reads one minute more: LocalTimeout 4
        /// is shown as "5 min", and 15 as "16 min".
        /// </summary>
        private IDictionary<int, string> _localTimeoutList;

        private int _localTimeout;

        /// <summary>
        /// The lists are built once here, so they are already filled when OnLoad runs; keys 0–1
        /// serve safe mode and keys 0–15 the timeout.
        /// </summary>
        public UcStdSbbReleViewModel()
        {
            SafeModeList = new Dictionary<int, string>();
            SafeModeList.Add(0, (string)Localization.Keys.PanelComboBox.NO);
            SafeModeList.Add(1, (string)Localization.Keys.PanelComboBox.NC);
            // These labels are literal text and are not localized like the safe-mode entries.
            LocalTimeoutList = new Dictionary<int, string>();
            LocalTimeoutList.Add(0, "1 min");
            LocalTimeoutList.Add(1, "2 min");
            LocalTimeoutList.Add(2, "3 min");
            LocalTimeoutList.Add(3, "4 min");
            LocalTimeoutList.Add(4, "5 min");
            LocalTimeoutList.Add(5, "6 min");
            LocalTimeoutList.Add(6, "7 min");
            LocalTimeoutList.Add(7, "8 min");
            LocalTimeoutList.Add(8, "9 min");
            LocalTimeoutList.Add(9, "10 min");
            LocalTimeoutList.Add(10, "11 min");
            LocalTimeoutList.Add(11, "12 min");
            LocalTimeoutList.Add(12, "13 min");
            LocalTimeoutList.Add(13, "14 min");
            LocalTimeoutList.Add(14, "15 min");
            LocalTimeoutList.Add(15, "16 min");
        }

        /// <summary>
        /// If Option is not a StandardSbbRele, _opt stays null, and OnUndo, OnDefault and OnSave
        /// then return without change.
        /// </summary>
        protected override void OnLoad()
        {
            _opt = (Option as StandardSbbRele);
        }

        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            SafeMode = _opt.SafeMode.Value;
            LocalTimeout = _opt.LocalTimeout.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            SafeMode = _opt.SafeMode.Default;
            LocalTimeout = _opt.LocalTimeout.Default;
        }

        /// <summary>
        /// The source view model is null when the other panel's DataContext is unset; the pattern
        /// then fails and nothing is copied.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if (!(gp.GetViewModel() is UcStdSbbReleViewModel stdSbbReleViewModel))
                return;
            SafeMode = stdSbbReleViewModel.SafeMode;
            LocalTimeout = stdSbbReleViewModel.LocalTimeout;
        }

        /// <summary>
        /// Copies the current properties into the option's Value fields, the same fields OnUndo
        /// reads back.
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null)
                return;
            _opt.SafeMode.Value = SafeMode;
            _opt.LocalTimeout.Value = LocalTimeout;

        }

        public IDictionary<int, string> SafeModeList
        {
            get
            {
                return _safeModeList;
            }
            set
            {
                var val = value;
                if (object.Equals(_safeModeList, val))
                    return;
                _safeModeList = val;
                OnPropertyChanged("SafeModeList");
            }
        }

        public int SafeMode
        {
            get
            {
                return _safeMode;
            }
            set
            {
                var num = value;
                if (_safeMode == num)
                    return;
                _safeMode = num;
                OnPropertyChanged("SafeMode");
            }
        }

        public IDictionary<int, string> LocalTimeoutList
        {
            get
            {
                return _localTimeoutList;
            }
            set
            {
                var val = value;
                if (object.Equals(_localTimeoutList, val))
                    return;
                _localTimeoutList = val;
                OnPropertyChanged("LocalTimeoutList");
            }
        }

        /// <summary>
        /// Setting the same key again raises no PropertyChanged, so an OnUndo right after OnSave
        /// notifies nothing.
        /// </summary>
        public int LocalTimeout
        {
            get
            {
                return _localTimeout;
            }
            set
            {
                var num = value;
                if (_localTimeout == num)
                    return;
                _localTimeout = num;
                OnPropertyChanged("LocalTimeout");
            }
        }

        /// <summary>
        /// A read-only caption looked up on each get; this class raises no PropertyChanged for it.
        /// </summary>
        public string SafeModeLabel
        {
            get
            {
                return (string)Localization.Keys.Signal.Properties.Global.SafeMode;
            }
        }

        public string LocalTimeoutLabel
        {
            get
            {
                return (string)Localization.Keys.Signal.Properties.Global.LocalTimeout;
            }
        }
    }
}
