/*
 * Backs the Repeater settings panel by keeping editable copies of a WidupRepeater option's
 * transmit power and four time settings. OnUndo fills them from the option's stored values,
 * OnDefault from its defaults and OnCopyFrom from another Repeater panel, and OnSave writes them
 * back. OnLoad must run first, because it sets the _opt reference that these methods need; they do
 * nothing while it is null. Changing any of the four time settings calls UpdateVisibility, and
 * OnUpdateVisibility turns each encoded step into a text in seconds.
 */
using System;
using System.Collections.Generic;
using FENTATIA.EngUnit;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public class UcWidupRepeaterViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Set only by OnLoad. It stays null when Option is not a WidupRepeater, which makes
        /// OnUndo, OnDefault and OnSave return without doing anything.
        /// </summary>
        private WidupRepeater _opt;
        /// <summary>
        /// Seconds unit symbol, looked up once per instance from the EngUnit singleton and appended
        /// to every derived time text.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);

        /// <summary>
        /// Builds the transmit power choices: the keys are the values held in PowerTx, and the
        /// strings are the labels shown for them.
        /// </summary>
        public UcWidupRepeaterViewModel()
        {
            PowerTxList = new Dictionary<int, string>();

            // Debug mode offers levels 0 to 6 and otherwise only 0 to 2, so a PowerTx above 2
            // loaded outside debug mode has no matching entry. The (Default) tag on level 2 is
            // fixed text and is not read from the option's Default.
            if (WorkSpace.CmdDebugMode)
            {
                PowerTxList.Add(0, PanelComboBox.Lowest + " " + PanelComboBox.Level + " 0");
                PowerTxList.Add(1, PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + PanelComboBox.Level + " 2");
                PowerTxList.Add(3, PanelComboBox.Level + " 3");
                PowerTxList.Add(4, PanelComboBox.Level + " 4");
                PowerTxList.Add(5, PanelComboBox.Level + " 5");
                PowerTxList.Add(6, PanelComboBox.Level + " 6");
            }
            else
            {
                PowerTxList.Add(0, PanelComboBox.Lowest + " " + PanelComboBox.Level + " 0");
                PowerTxList.Add(1, PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + PanelComboBox.Level + " 2");
            }
        }

        protected override void OnLoad()
        {
            // The as cast yields null instead of throwing for any other option type.
            _opt = Option as WidupRepeater;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
            {
                return;
            }

            // Each assignment goes through its property setter, so a notification is raised only
            // when the value differs, and the time settings refresh their texts as well.
            PowerTx = _opt.PowerTx.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
            {
                return;
            }

            // Same path as OnUndo but takes each setting's Default; the option itself stays
            // unchanged until OnSave runs.
            PowerTx = _opt.PowerTx.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies only from a panel whose view model is also a UcWidupRepeaterViewModel; any
            // other result leaves this panel as it is. The values come from the other panel's
            // current, possibly unsaved, edits and not from its option.
            var vm = gp.GetViewModel() as UcWidupRepeaterViewModel;
            if (vm == null)
            {
                return;
            }

            PowerTx = vm.PowerTx;
            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;
            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;
        }

        protected override void OnSave()
        {
            if (_opt == null)
            {
                return;
            }

            // The only step that writes to the option; until it runs, all edits live only in this
            // view model.
            _opt.PowerTx.Value = PowerTx;
            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;
        }

        #region ComboBox

        private IDictionary<int, string> _PowerTxList;
        public IDictionary<int, string> PowerTxList
        {
            get { return _PowerTxList; }
            set
            {
                // Dictionary does not override Equals, so this is a reference test: assigning a
                // new dictionary with the same entries still raises a notification.
                if (Equals(_PowerTxList, value)) return;
                _PowerTxList = value;
                OnPropertyChanged();
            }
        }

        #endregion



        protected override void OnUpdateVisibility()
        {
            // Example: TimeHearConfig 2 gives 2 * 2.5 + 2.5 = 7.5, shown as 7.5 followed by the
            // seconds symbol. double.ToString uses the current culture, so the decimal separator
            // can differ between machines.
            double t1 = TimeHearConfig * 2.5 + 2.5;
            TimeHearConfigStr = t1.ToString() + " " + sec;

            // Example: TimeoutConfig 3 gives (3 + 1) * 50 = 200 seconds. Step 0 still maps to 50,
            // never to zero.
            int t2 = (TimeoutConfig + 1) * 50;
            TimeoutConfigStr = t2.ToString() + " " + sec;


            // Heartbeat and orphan use the same 8-second step, so a value of 4 gives (4 + 1) * 8 =
            // 40.
            int t3 = (TimeHeartbeat + 1) * 8;
            TimeHeartbeatStr = t3.ToString() + " " + sec;


            int t4 = (TimeOrphan + 1) * 8;
            TimeOrphanStr = t4.ToString() + " " + sec;

        }


        private int _RouterId;
        public int RouterId
        {
            get { return _RouterId; }
            set
            {
                if (_RouterId == value) return;
                _RouterId = value;
                OnPropertyChanged();
            }
        }

        private int _IsRouter;
        public int IsRouter
        {
            get { return _IsRouter; }
            set
            {
                if (_IsRouter == value) return;
                _IsRouter = value;
                OnPropertyChanged();
            }
        }

        private int _PowerTx;
        public int PowerTx
        {
            get { return _PowerTx; }
            set
            {
                if (_PowerTx == value) return;
                _PowerTx = value;
                OnPropertyChanged();
            }
        }

        private int _Encrypt;
        public int Encrypt
        {
            get { return _Encrypt; }
            set
            {
                if (_Encrypt == value) return;
                _Encrypt = value;
                OnPropertyChanged();
            }
        }

        private string _TimeHearConfigStr;
        public string TimeHearConfigStr // 自动计算变量
        {
            get { return _TimeHearConfigStr; }
            set
            {
                // Ordinal comparison, so a notification fires only when the text really changes.
                if (string.Equals(_TimeHearConfigStr, value, StringComparison.Ordinal)) return;
                _TimeHearConfigStr = value;
                OnPropertyChanged();
            }
        }

        private int _TimeHearConfig;
        public int TimeHearConfig
        {
            get { return _TimeHearConfig; }
            set
            {
                if (_TimeHearConfig == value) return;
                _TimeHearConfig = value;
                OnPropertyChanged();
                // Called after OnPropertyChanged so that the derived seconds text follows every
                // accepted change; an unchanged value returns early and skips both calls.
                UpdateVisibility();
            }
        }

        private string _TimeoutConfigStr;
        public string TimeoutConfigStr
        {
            get { return _TimeoutConfigStr; }
            set
            {
                if (string.Equals(_TimeoutConfigStr, value, StringComparison.Ordinal)) return;
                _TimeoutConfigStr = value;
                OnPropertyChanged();
            }
        }

        private int _TimeoutConfig;
        public int TimeoutConfig
        {
            get { return _TimeoutConfig; }
            set
            {
                if (_TimeoutConfig == value) return;
                _TimeoutConfig = value;
                OnPropertyChanged();
                UpdateVisibility();
            }
        }

        private string _TimeHeartbeatStr;
        public string TimeHeartbeatStr
        {
            get { return _TimeHeartbeatStr; }
            set
            {
                if (string.Equals(_TimeHeartbeatStr, value, StringComparison.Ordinal)) return;
                _TimeHeartbeatStr = value;
                OnPropertyChanged();
            }
        }

        private int _TimeHeartbeat;
        public int TimeHeartbeat
        {
            get { return _TimeHeartbeat; }
            set
            {
                if (_TimeHeartbeat == value) return;
                _TimeHeartbeat = value;
                OnPropertyChanged();
                UpdateVisibility();
            }
        }

        private string _TimeOrphanStr;
        public string TimeOrphanStr
        {
            get { return _TimeOrphanStr; }
            set
            {
                if (string.Equals(_TimeOrphanStr, value, StringComparison.Ordinal)) return;
                _TimeOrphanStr = value;
                OnPropertyChanged();
            }
        }

        private int _TimeOrphan;
        public int TimeOrphan
        {
            get { return _TimeOrphan; }
            set
            {
                if (_TimeOrphan == value) return;
                _TimeOrphan = value;
                OnPropertyChanged();
                UpdateVisibility();
            }
        }
    }
}
