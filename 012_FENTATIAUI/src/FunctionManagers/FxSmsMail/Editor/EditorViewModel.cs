/*
 * Edits the settings of an FnSmsMail function through bindable copies of its option values,
 * raising PropertyChanged only when a value actually changes. The base-class hooks split the work:
 * OnLoad captures the model, OnReload and OnDefault copy current or default option values into the
 * properties, OnCheckData compares them back for unsaved edits, and OnSave writes them out.
 * OnReload, OnDefault, OnCheckData and OnSave do nothing while FxModel is null, so OnLoad must run
 * before them. OnRefresh and the CmdAckMode setter share one rule: the acknowledgement section
 * shows only when the command section is visible and the ack mode is 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Editor
{
    public class EditorViewModel : EditorVm
    {
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
            // Loaded once at construction, so the list stays the same when the editor later
            // reloads or resets its values.
            AckModeList = SmsMailEnum.GetMapAckMode();
        }

        /// <summary>
        /// Uses the static object.Equals, so assigning the same instance again, or null over null,
        /// raises no notification.
        /// </summary>
        public FnSmsMail FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        protected override void OnLoad()
        {
            // The as-cast leaves FxModel null when FxBase is not an FnSmsMail, which turns the
            // reload, default, check and save hooks into no-ops.
            FxModel = FxBase as FnSmsMail;
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            // Copying through the setters raises PropertyChanged only for values that differ from
            // what the editor already holds.
            Header = FxModel.Header.Content.CurrentValue;
            Footer = FxModel.Footer.Content.CurrentValue;
            GetCmd = FxModel.GetCmd.Content.CurrentValue;
            CmdTxt = FxModel.CmdTxt.Content.CurrentValue;
            CmdMarker = FxModel.CmdMarker.Content.CurrentValue;
            CmdAckText = FxModel.CmdAckText.Content.CurrentValue;
            CmdAckMode = FxModel.CmdAckMode.Content.CurrentValue;
            TimerDelay = FxModel.TimerDelay.Content.CurrentValue;
            SendNext = FxModel.SendNext.Content.CurrentValue;
            // The print flag is not a property of this view model; it is pushed into the Log
            // helper, and OnCheckData and OnSave read it back through LogEnable.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            // Same fields as OnReload but taken from each option's Default; the model itself is
            // not written here, so the reset only reaches it through OnSave.
            Header = FxModel.Header.Content.Default;
            Footer = FxModel.Footer.Content.Default;
            GetCmd = FxModel.GetCmd.Content.Default;
            CmdTxt = FxModel.CmdTxt.Content.Default;
            CmdMarker = FxModel.CmdMarker.Content.Default;
            CmdAckText = FxModel.CmdAckText.Content.Default;
            CmdAckMode = FxModel.CmdAckMode.Content.Default;
            TimerDelay = FxModel.TimerDelay.Content.Default;
            SendNext = FxModel.SendNext.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override void OnRefresh()
        {
            // The as-cast yields null both when FxModel is null and when the dynamic settings are
            // of another type; either way the command section is hidden.
            var fx = FxModel?.GetDynamicSettings() as Model.Core.Functions.v2.DynamicSettings.DynamicSettingsSmsMail;
            if (fx == null)
            {
                this.CmdVisibility = Visibility.Collapsed;
                return;
            }

            // Example: CmdEnable true with CmdAckMode 1 shows both sections, with CmdAckMode 0
            // only the command section, and CmdEnable false hides both.
            this.CmdVisibility = fx.CmdEnable ? Visibility.Visible : Visibility.Collapsed;
            // Must follow the line above, since it reads the CmdVisibility just computed there.
            this.CmdAckVisibility = CmdVisibility == Visibility.Visible && CmdAckMode == 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override bool OnCheckData()
        {
            bool dirty = false;
            if (FxModel == null) return false;
            // True as soon as any edited value differs from its option's CurrentValue; string !=
            // compares by value, so equal text in a different instance counts as unchanged. With
            // no model it returns false, so an unloaded editor never reports edits.
            return dirty
                   || Header != FxModel.Header.Content.CurrentValue
                   || Footer != FxModel.Footer.Content.CurrentValue
                   || GetCmd != FxModel.GetCmd.Content.CurrentValue
                   || CmdTxt != FxModel.CmdTxt.Content.CurrentValue
                   || CmdMarker != FxModel.CmdMarker.Content.CurrentValue
                   || CmdAckText != FxModel.CmdAckText.Content.CurrentValue
                   || CmdAckMode != FxModel.CmdAckMode.Content.CurrentValue
                   || TimerDelay != FxModel.TimerDelay.Content.CurrentValue
                   || SendNext != FxModel.SendNext.Content.CurrentValue
                   || Log.LogEnable != FxModel.Printf.Content.CurrentValue;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            // Strings, ints and the bool flag each go through the save helper that matches the
            // option's value type.
            SaveString(FxModel.Header, Header);
            SaveString(FxModel.Footer, Footer);
            SaveString(FxModel.GetCmd, GetCmd);
            SaveString(FxModel.CmdTxt, CmdTxt);
            SaveString(FxModel.CmdMarker, CmdMarker);
            SaveString(FxModel.CmdAckText, CmdAckText);
            SaveInt(FxModel.CmdAckMode, CmdAckMode);
            SaveInt(FxModel.TimerDelay, TimerDelay);
            SaveBool(FxModel.SendNext, SendNext);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        public string Header
        {
            get { return _header; }
            set
            {
                // Ordinal comparison means a change in letter case alone still counts as a new
                // value and notifies the view.
                if (string.Equals(_header, value, StringComparison.Ordinal)) return;
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        public string Footer
        {
            get { return _footer; }
            set
            {
                if (string.Equals(_footer, value, StringComparison.Ordinal)) return;
                _footer = value;
                OnPropertyChanged(nameof(Footer));
            }
        }

        public string GetCmd
        {
            get { return _getCmd; }
            set
            {
                if (string.Equals(_getCmd, value, StringComparison.Ordinal)) return;
                _getCmd = value;
                OnPropertyChanged(nameof(GetCmd));
            }
        }
        public string CmdTxt
        {
            get { return _cmdTxt; }
            set
            {
                if (string.Equals(_cmdTxt, value, StringComparison.Ordinal)) return;
                _cmdTxt = value;
                OnPropertyChanged(nameof(CmdTxt));
            }
        }
        public string CmdMarker
        {
            get { return _cmdMarker; }
            set
            {
                if (string.Equals(_cmdMarker, value, StringComparison.Ordinal)) return;
                _cmdMarker = value;
                OnPropertyChanged(nameof(CmdMarker));
            }
        }
        public string CmdAckText
        {
            get { return _cmdAckText; }
            set
            {
                if (string.Equals(_cmdAckText, value, StringComparison.Ordinal)) return;
                _cmdAckText = value;
                OnPropertyChanged(nameof(CmdAckText));
            }
        }
        public int CmdAckMode
        {
            get
            {
                return _cmdAckMode;
            }
            set
            {
                if (_cmdAckMode != value)
                {
                    _cmdAckMode = value;
                    OnPropertyChanged(nameof(CmdAckMode));
                    // Recomputed here as well as in OnRefresh so a mode change updates the
                    // acknowledgement section without waiting for a refresh; it reads the current
                    // CmdVisibility, so while the command section is hidden it stays collapsed
                    // whatever the mode.
                    this.CmdAckVisibility = CmdVisibility == Visibility.Visible && CmdAckMode == 1 ? Visibility.Visible : Visibility.Collapsed; 
                }
            }
        }

        public int TimerDelay
        {
            get { return _timerDelay; }
            set
            {
                if (_timerDelay == value) return;
                _timerDelay = value;
                OnPropertyChanged(nameof(TimerDelay));
            }
        }

        public bool SendNext
        {
            get { return _sendNext; }
            set
            {
                if (_sendNext == value) return;
                _sendNext = value;
                OnPropertyChanged(nameof(SendNext));
            }
        }

        public IDictionary<int, string> AckModeList
        {
            get
            {
                return _ackModeList;
            }

            set
            {
                if (Equals(_ackModeList, value)) return;
                _ackModeList = value;
                OnPropertyChanged(nameof(AckModeList));
            }
        }
        /// <summary>
        /// Within this class it is set only by OnRefresh, and it becomes Visible only when the
        /// dynamic settings enable commands.
        /// </summary>
        public Visibility CmdVisibility
        {
            get { return _cmdVisibility; }
            set
            {
                if (_cmdVisibility == value) return;
                _cmdVisibility = value;
                OnPropertyChanged(nameof(CmdVisibility));
            }
        }
        public Visibility CmdAckVisibility
        {
            get { return _cmdAckVisibility; }
            set
            {
                if (_cmdAckVisibility == value) return;
                _cmdAckVisibility = value;
                OnPropertyChanged(nameof(CmdAckVisibility));
            }
        }

        private FnSmsMail _fxModel;

        private string _header;
        private string _footer;
        private string _getCmd;
        private string _cmdTxt;
        private string _cmdMarker;
        private string _cmdAckText;
        private int _cmdAckMode;
        private int _timerDelay;
        private bool _sendNext;
        private IDictionary<int, string> _ackModeList;

        /// <summary>
        /// Both sections start hidden, so nothing command-related shows until OnRefresh finds
        /// CmdEnable true.
        /// </summary>
        private Visibility _cmdVisibility  = Visibility.Collapsed;
        private Visibility _cmdAckVisibility = Visibility.Collapsed;

    }
}
