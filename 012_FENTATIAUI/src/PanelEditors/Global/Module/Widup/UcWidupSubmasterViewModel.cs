/*
 * Backs the Submaster settings panel with editable copies of a WidupSubmaster option's channel,
 * power, encryption, timing, retry and refresh settings. OnLoad sets the option reference; OnUndo
 * and OnDefault then fill the properties from the option's stored values or its defaults,
 * OnCopyFrom takes them from another Submaster panel, and OnSave writes them back. Each setter
 * raises a change notification only on a real change, and unlike the Repeater panel no derived
 * texts are computed here.
 */
using System.Collections.Generic;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public class UcWidupSubmasterViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Null until OnLoad runs, or when Option is not a WidupSubmaster; the load and save
        /// methods return early in either case.
        /// </summary>
        private WidupSubmaster _opt;

        public UcWidupSubmasterViewModel()
        {

            // Keys 11 to 26 are the channel numbers and also serve as the display text.
            // Dictionary.Add throws on a duplicate key, so each channel can be added only once.
            WorkChList = new Dictionary<int, string>();
            WorkChList.Add(11, "11");
            WorkChList.Add(12, "12");
            WorkChList.Add(13, "13");
            WorkChList.Add(14, "14");
            WorkChList.Add(15, "15");
            WorkChList.Add(16, "16");
            WorkChList.Add(17, "17");
            WorkChList.Add(18, "18");
            WorkChList.Add(19, "19");
            // The (Default) tag is fixed text and is not taken from the option's WorkCh.Default.
            WorkChList.Add(20, "(Default) 20");
            WorkChList.Add(21, "21");
            WorkChList.Add(22, "22");
            WorkChList.Add(23, "23");
            WorkChList.Add(24, "24");
            WorkChList.Add(25, "25");
            WorkChList.Add(26, "26");

            PowerTxList = new Dictionary<int, string>();

            // Same split as the Repeater panel, with levels 0 to 6 in debug mode and 0 to 2
            // otherwise, but here level 0 carries the (Default) tag.
            if (WorkSpace.CmdDebugMode)
            {
                PowerTxList.Add(0, "(Default) " + PanelComboBox.Lowest + " " + PanelComboBox.Level + " 0");
                PowerTxList.Add(1, PanelComboBox.Level + " 1");
                PowerTxList.Add(2, PanelComboBox.Level + " 2");
                PowerTxList.Add(3, PanelComboBox.Level + " 3");
                PowerTxList.Add(4, PanelComboBox.Level + " 4");
                PowerTxList.Add(5, PanelComboBox.Level + " 5");
                PowerTxList.Add(6, PanelComboBox.Level + " 6");
            }
            else
            {
                PowerTxList.Add(0, "(Default) " + PanelComboBox.Lowest + " " + PanelComboBox.Level + " 0");
                PowerTxList.Add(1, PanelComboBox.Level + " 1");
                PowerTxList.Add(2, PanelComboBox.Level + " 2");
            }
        }

        protected override void OnLoad()
        {
            _opt = Option as WidupSubmaster;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
            {
                return;
            }

            // Assigning through the setters means that unchanged values raise no notification.
            WorkCh = _opt.WorkCh.Value;
            PowerTx = _opt.PowerTx.Value;
            Encrypt = _opt.Encrypt.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            ConfigRetry = _opt.ConfigRetry.Value;
            TimeoutHeartbeat = _opt.TimeoutHeartbeat.Value;
            TimeoutOrphan = _opt.TimeoutOrphan.Value;
            RefreshFastOutput = _opt.RefreshFastOutput.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
            {
                return;
            }

            // Resets only the view model; the option keeps its stored values until OnSave runs.
            WorkCh = _opt.WorkCh.Default;
            PowerTx = _opt.PowerTx.Default;
            Encrypt = _opt.Encrypt.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            ConfigRetry = _opt.ConfigRetry.Default;
            TimeoutHeartbeat = _opt.TimeoutHeartbeat.Default;
            TimeoutOrphan = _opt.TimeoutOrphan.Default;
            RefreshFastOutput = _opt.RefreshFastOutput.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies only from another Submaster view model, taking its current, possibly unsaved,
            // edits; any other panel type is ignored.
            var vm = gp.GetViewModel() as UcWidupSubmasterViewModel;
            if (vm == null)
            {
                return;
            }

            WorkCh = vm.WorkCh;
            PowerTx = vm.PowerTx;
            Encrypt = vm.Encrypt;
            TimeoutConfig = vm.TimeoutConfig;
            ConfigRetry = vm.ConfigRetry;
            TimeoutHeartbeat = vm.TimeoutHeartbeat;
            TimeoutOrphan = vm.TimeoutOrphan;
            RefreshFastOutput = vm.RefreshFastOutput;
        }

        protected override void OnSave()
        {
            if (_opt == null)
            {
                return;
            }

            // The only place where the option is changed. The values go in as they are, with no
            // range check against the lists.
            _opt.WorkCh.Value = WorkCh;
            _opt.PowerTx.Value = PowerTx;
            _opt.Encrypt.Value = Encrypt;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.ConfigRetry.Value = ConfigRetry;
            _opt.TimeoutHeartbeat.Value = TimeoutHeartbeat;
            _opt.TimeoutOrphan.Value = TimeoutOrphan;
            _opt.RefreshFastOutput.Value = RefreshFastOutput;
        }

        #region ComboBox

        private IDictionary<int, string> _WorkChList;
        public IDictionary<int, string> WorkChList
        {
            get { return _WorkChList; }
            set
            {
                // Reference test on the dictionary, so only assigning a different instance raises
                // a notification.
                if (Equals(_WorkChList, value)) return;
                _WorkChList = value;
                OnPropertyChanged();
            }
        }

        private IDictionary<int, string> _PowerTxList;
        public IDictionary<int, string> PowerTxList
        {
            get { return _PowerTxList; }
            set
            {
                if (Equals(_PowerTxList, value)) return;
                _PowerTxList = value;
                OnPropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Matches WorkChList by key: a value of 20 corresponds to the entry shown as (Default) 20.
        /// </summary>
        private int _WorkCh;
        public int WorkCh
        {
            get { return _WorkCh; }
            set
            {
                if (_WorkCh == value) return;
                _WorkCh = value;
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

        /// <summary>
        /// Kept as a raw integer; this panel builds no seconds text for it, unlike the Repeater's
        /// TimeoutConfig.
        /// </summary>
        private int _TimeoutConfig;
        public int TimeoutConfig
        {
            get { return _TimeoutConfig; }
            set
            {
                if (_TimeoutConfig == value) return;
                _TimeoutConfig = value;
                OnPropertyChanged();
            }
        }

        private int _ConfigRetry;
        public int ConfigRetry
        {
            get { return _ConfigRetry; }
            set
            {
                if (_ConfigRetry == value) return;
                _ConfigRetry = value;
                OnPropertyChanged();
            }
        }

        private int _TimeoutHeartbeat;
        public int TimeoutHeartbeat
        {
            get { return _TimeoutHeartbeat; }
            set
            {
                if (_TimeoutHeartbeat == value) return;
                _TimeoutHeartbeat = value;
                OnPropertyChanged();
            }
        }

        private int _TimeoutOrphan;
        public int TimeoutOrphan
        {
            get { return _TimeoutOrphan; }
            set
            {
                if (_TimeoutOrphan == value) return;
                _TimeoutOrphan = value;
                OnPropertyChanged();
            }
        }

        private int _RefreshFastOutput;
        public int RefreshFastOutput
        {
            get { return _RefreshFastOutput; }
            set
            {
                if (_RefreshFastOutput == value) return;
                _RefreshFastOutput = value;
                OnPropertyChanged();
            }
        }
    }
}
