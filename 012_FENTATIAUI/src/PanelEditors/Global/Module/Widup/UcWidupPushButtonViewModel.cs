/*
 * Backs an editor panel for push-button module settings. Each setting is a bindable property, read
 * from and written back to a WidupPushButton option, and the panel offers key-to-label
 * dictionaries for the selection lists. OnLoad caches the option. After that, OnUndo pulls the
 * stored values, OnDefault pulls the defaults, OnCopyFrom pulls values from another panel of the
 * same kind, and OnSave pushes the current values back. Undo, Default and Save do nothing while
 * the cached option is null. Five label lists are fixed at construction, while RepeatList and
 * TimeSendAnalogList are rebuilt from the TimeSleep key, and every setter notifies only when the
 * value differs.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// The int settings are edited through combo-style lists whose dictionary keys run from 0 to 7.
    /// TimeSleep is provably such a key, because OnUpdateVisibility switches on exactly those
    /// values.
    /// </summary>
    public class UcWidupPushButtonViewModel : GlobalPanelBaseSinViewModel
    {
        /// <summary>
        /// Set only in OnLoad. It is null when Option is absent or of another type, and in that
        /// case OnUndo, OnDefault and OnSave return without touching anything.
        /// </summary>
        private WidupPushButton _opt;

        public UcWidupPushButtonViewModel()
        {
            // The unit symbol is looked up once here and baked into the label strings. These five
            // lists therefore keep whatever symbol was in effect at construction, whereas
            // RepeatList and TimeSendAnalogList look it up again on every rebuild.
            string timeSleepSymbol = EngUnit.EngUnit.Instance.GetSymbol(EngUnitDef.EngTimeSec.ToString(), false);
            // Keys 0 and 7 both carry the 60-second label, and OnUpdateVisibility gives those two
            // keys the same 60-second step. Two different stored values therefore look and behave
            // alike in this panel.
            TimeSleepList = new Dictionary<int, string>();
            {
                TimeSleepList.Add(0, $"60 {timeSleepSymbol}");
                TimeSleepList.Add(1, $"5 {timeSleepSymbol}");
                TimeSleepList.Add(2, $"10 {timeSleepSymbol}");
                TimeSleepList.Add(3, $"20 {timeSleepSymbol}");
                TimeSleepList.Add(4, $"30 {timeSleepSymbol}");
                TimeSleepList.Add(5, $"40 {timeSleepSymbol}");
                TimeSleepList.Add(6, $"50 {timeSleepSymbol}");
                TimeSleepList.Add(7, $"60 {timeSleepSymbol}");
            }

            // The millisecond symbol is shared by the timeout, sleep-on and both blink lists.
            // TimeSleepOnList also borrows the seconds symbol for its last entry.
            string timeoutConfigSymbol = EngUnit.EngUnit.Instance.GetSymbol(EngUnitDef.EngTimeSecMilli.ToString(), false);
            TimeoutConfigList = new Dictionary<int, string>();
            {
                TimeoutConfigList.Add(0, $"50 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(1, $"100 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(2, $"150 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(3, $"200 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(4, $"250 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(5, $"300 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(6, $"350 {timeoutConfigSymbol}");
                TimeoutConfigList.Add(7, $"400 {timeoutConfigSymbol}");
            }

            // Key 0 repeats the 500 label that key 5 also carries. BlinkLinkedList and
            // BlinkOrphanList follow the same pattern, with key 0 repeating a label found later in
            // the list.
            TimeSleepOnList = new Dictionary<int, string>();
            {
                TimeSleepOnList.Add(0, $"500 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(1, $"100 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(2, $"200 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(3, $"300 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(4, $"400 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(5, $"500 {timeoutConfigSymbol}");
                TimeSleepOnList.Add(6, $"750 {timeoutConfigSymbol}");
                // This is the only entry in these millisecond lists that uses the seconds symbol,
                // so the labels run 500, 750 (ms) and then 1 (s) rather than 1000 ms.
                TimeSleepOnList.Add(7, $"1 {timeSleepSymbol}");
            }

            // Key 0 shows 100 ms, the same label as key 2. Keys 1 to 7 rise from 50 to 500 ms.
            BlinkLinkedList = new Dictionary<int, string>();
            {
                BlinkLinkedList.Add(0, $"100 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(1, $"50 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(2, $"100 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(3, $"150 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(4, $"200 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(5, $"300 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(6, $"400 {timeoutConfigSymbol}");
                BlinkLinkedList.Add(7, $"500 {timeoutConfigSymbol}");
            }

            // Key 0 shows 500 ms, matching key 7. Keys 1 to 7 are identical to those of
            // BlinkLinkedList.
            BlinkOrphanList = new Dictionary<int, string>();
            {
                BlinkOrphanList.Add(0, $"500 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(1, $"50 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(2, $"100 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(3, $"150 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(4, $"200 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(5, $"300 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(6, $"400 {timeoutConfigSymbol}");
                BlinkOrphanList.Add(7, $"500 {timeoutConfigSymbol}");
            }
        }
        /// <summary>
        /// OnLoad assigns no editable property. The fields stay at their zero initial values until
        /// OnUndo or OnDefault copies values in from the option.
        /// </summary>
        protected override void OnLoad()
        {
            // The as cast yields null rather than throwing when Option is of another type. That
            // null is what the guards in the other handlers test.
            _opt = Option as WidupPushButton;
        }

        protected override void OnUndo()
        {
            if (_opt == null)
            {
                return;
            }

            // RouterId is restored before TimeSleep. TimeSleep is the only setter that calls
            // UpdateVisibility, and it does so only if the restored key differs from the current
            // one, so undoing to the same key leaves the derived lists untouched.
            RouterId = _opt.RouterId.Value;
            TimeSleep = _opt.TimeSleep.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
            TimePressed = _opt.TimePressed.Value;
            TimeSleepOn = _opt.TimeSleepOn.Value;
            BlinkLinked = _opt.BlinkLinked.Value;
            BlinkOrphan = _opt.BlinkOrphan.Value;
            OptionFlags = _opt.OptionFlags.Value;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Value;
        }

        protected override void OnDefault()
        {
            if (_opt == null)
            {
                return;
            }
            // Defaults come from each option member's Default value, not from constants in this
            // class. As with any edit, they reach the option only when OnSave runs later.
            TimeSleep = _opt.TimeSleep.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
            TimePressed = _opt.TimePressed.Default;
            TimeSleepOn = _opt.TimeSleepOn.Default;
            BlinkLinked = _opt.BlinkLinked.Default;
            BlinkOrphan = _opt.BlinkOrphan.Default;
            OptionFlags = _opt.OptionFlags.Default;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Default;
        }
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // The pattern test also fails when GetViewModel returns null, so copying from a panel
            // of another kind, or one without a matching DataContext, silently does nothing. No
            // _opt check is needed here, because only this view model's own properties are
            // written.
            if (!(gp.GetViewModel() is UcWidupPushButtonViewModel ucVM))
            {
                return;
            }
            // TimeSleep is copied first, so its list rebuild happens before the remaining values
            // arrive. RouterId is not copied and keeps this panel's current value.
            TimeSleep = ucVM.TimeSleep;
            TimeHearConfig = ucVM.TimeHearConfig;
            TimeoutConfig = ucVM.TimeoutConfig;
            TimeHeartbeat = ucVM.TimeHeartbeat;
            TimeOrphan = ucVM.TimeOrphan;
            TimePressed  = ucVM.TimePressed;
            TimeSleepOn  = ucVM.TimeSleepOn;
            BlinkLinked  = ucVM.BlinkLinked;
            BlinkOrphan  = ucVM.BlinkOrphan;
            OptionFlags  = ucVM.OptionFlags;
            BatteryWarningLevel  = ucVM.BatteryWarningLevel;
        }

        /// <summary>
        /// Writes every property back into the option, RouterId included, which Default never
        /// sets.
        /// </summary>
        protected override void OnSave()
        {
            // Without an option there is nowhere to write, and the edits remain only in this view
            // model.
            if (_opt == null)
            {
                return;
            }

            // Each option member receives the value exactly as the property holds it. For the
            // list-driven settings, that value is the selected key rather than the time its label
            // shows.
            _opt.RouterId.Value = RouterId;
            _opt.TimeSleep.Value = TimeSleep;
            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;
            _opt.TimePressed.Value = TimePressed;
            _opt.TimeSleepOn.Value = TimeSleepOn;
            _opt.BlinkLinked.Value = BlinkLinked;
            _opt.BlinkOrphan.Value = BlinkOrphan;
            _opt.OptionFlags.Value = OptionFlags;
            _opt.BatteryWarningLevel.Value = BatteryWarningLevel;

         }

        /// <summary>
        /// Rebuilds RepeatList and TimeSendAnalogList from the selected TimeSleep index. Each step
        /// is a multiple of that sleep time, so a sleep of 20 s gives repeat choices 20, 40, 60 …
        /// 140 s.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // Both symbols are fetched again on every rebuild, so these two lists pick up the
            // current unit symbol each time, unlike the lists built in the constructor.
            string timeSleepSymbol = FENTATIA.EngUnit.EngUnit.Instance.GetSymbol(EngUnitDef.EngTimeSec.ToString(), false);
            string timeoutConfigSymbol = FENTATIA.EngUnit.EngUnit.Instance.GetSymbol(EngUnitDef.EngTimeSecMilli.ToString(), false);

            // 重複時間類別
            Dictionary<int, string> _tempRepeatList = new Dictionary<int, string>();
            // New dictionaries are built on every call. Dictionary equality is by reference, so
            // the setters at the end always see a different object and always raise
            // PropertyChanged, even when the contents are unchanged.
            Dictionary<int, string> _tempTimeSendAnalogList = new Dictionary<int, string>();

            // Case N uses a step equal to the time in TimeSleepList for key N. For example, key 1
            // gives a 5-second step and key 6 gives a 50-second step.
            switch (TimeSleep)
            {
                case 0:
                case 7:
                // Keys 0 and 7, which both read 60 in TimeSleepList, land here together with any
                // value outside 0 to 7, such as -1 or 8. All of them get the 60-second step.
                default:
                {
                    // Repeat key 0 is the literal "disable" entry, with no unit. Each key k from 1
                    // to 7 is k times the step, so key 3 gives 3 × 60 = 180.
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"60 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"120 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"180 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"240 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"300 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"360 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"420 {timeSleepSymbol}");

                    // The analog list has no disable entry. Key 0 repeats key 1's single step, and
                    // key k from 1 to 7 is k × step, so keys 0 and 1 both show 60 and key 7 shows
                    // 420.
                    _tempTimeSendAnalogList.Add(0, $"60 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"60 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"120 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"180 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"240 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"300 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"360 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"420 {timeSleepSymbol}");
                }
                break;
                // The step is 5 seconds, so repeat key 7 gives 7 × 5 = 35.
                case 1:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"5 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"10 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"15 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"20 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"25 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"30 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"35 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"5 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"5 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"10 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"15 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"20 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"25 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"30 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"35 {timeSleepSymbol}");
                }
                break;
                // The step is 10 seconds: repeat keys 1 to 7 give 10 to 70, and analog keys 0 and
                // 1 both give 10.
                case 2:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"10 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"20 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"30 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"40 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"50 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"60 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"70 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"10 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"10 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"20 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"30 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"40 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"50 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"60 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"70 {timeSleepSymbol}");
                }
                break;
                case 3:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"20 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"40 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"60 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"80 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"100 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"120 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"140 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"20 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"20 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"40 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"60 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"80 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"100 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"120 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"140 {timeSleepSymbol}");
                }
                break;
                // Index 4 is a 30 s sleep, so every step is 30 s.
                case 4:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"30 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"60 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"90 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"120 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"150 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"180 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"210 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"30 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"30 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"60 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"90 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"120 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"150 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"180 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"210 {timeSleepSymbol}");
                }
                break;
                // The step is 40 seconds, so key 4 in either list gives 4 × 40 = 160.
                case 5:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"40 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"80 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"120 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"160 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"200 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"240 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"280 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"40 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"40 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"80 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"120 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"160 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"200 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"240 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"280 {timeSleepSymbol}");
                }
                break;
                // The step is 50 seconds. Key 7 gives 350, and analog key 0 shares key 1's 50.
                case 6:
                {
                    _tempRepeatList.Add(0, $"disable");
                    _tempRepeatList.Add(1, $"50 {timeSleepSymbol}");
                    _tempRepeatList.Add(2, $"100 {timeSleepSymbol}");
                    _tempRepeatList.Add(3, $"150 {timeSleepSymbol}");
                    _tempRepeatList.Add(4, $"200 {timeSleepSymbol}");
                    _tempRepeatList.Add(5, $"250 {timeSleepSymbol}");
                    _tempRepeatList.Add(6, $"300 {timeSleepSymbol}");
                    _tempRepeatList.Add(7, $"350 {timeSleepSymbol}");

                    _tempTimeSendAnalogList.Add(0, $"50 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(1, $"50 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(2, $"100 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(3, $"150 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(4, $"200 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(5, $"250 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(6, $"300 {timeSleepSymbol}");
                    _tempTimeSendAnalogList.Add(7, $"350 {timeSleepSymbol}");
                }
                break;
            }
            // Both lists are published only after they are fully built, so a binding never
            // observes a half-filled dictionary.
            this.RepeatList = _tempRepeatList;
            this.TimeSendAnalogList = _tempTimeSendAnalogList;
        }

        /// <summary>
        /// All the list setters compare with object.Equals. Assigning the same instance again is
        /// ignored, while a new instance with identical contents still notifies.
        /// </summary>
        public IDictionary<int, string> TimeSleepList
        {
            get => timeSleepList;
            set
            {
                if (object.Equals(this.timeSleepList, value))
                {
                    return;
                }
                this.timeSleepList = value;
                this.OnPropertyChanged(nameof(TimeSleepList));
            }
        }

        /// <summary>
        /// Filled only by OnUpdateVisibility, which replaces the whole dictionary instead of
        /// editing it in place.
        /// </summary>
        public IDictionary<int, string> RepeatList
        {
            get => repeatList;
            set
            {
                if (object.Equals(this.repeatList, value))
                {
                    return;
                }
                this.repeatList = value;
                this.OnPropertyChanged(nameof(RepeatList));
            }
        }

        public IDictionary<int, string> TimeoutConfigList
        {
            get => timeoutConfigList;
            set
            {
                if (object.Equals(this.timeoutConfigList, value))
                {
                    return;
                }
                this.timeoutConfigList = value;
                this.OnPropertyChanged(nameof(TimeoutConfigList));
            }
        }

        public IDictionary<int, string> TimeSleepOnList
        {
            get => timeSleepOnList;
            set
            {
                if (object.Equals(this.timeSleepOnList, value))
                {
                    return;
                }
                this.timeSleepOnList = value;
                this.OnPropertyChanged(nameof(TimeSleepOnList));
            }
        }
        public IDictionary<int, string> BlinkLinkedList
        {
            get => blinkLinkedList;
            set
            {
                if (object.Equals(this.blinkLinkedList, value))
                {
                    return;
                }
                this.blinkLinkedList = value;
                this.OnPropertyChanged(nameof(BlinkLinkedList));
            }
        }
        public IDictionary<int, string> BlinkOrphanList
        {
            get => blinkOrphanList;
            set
            {
                if (object.Equals(this.blinkOrphanList, value))
                {
                    return;
                }
                this.blinkOrphanList = value;
                this.OnPropertyChanged(nameof(BlinkOrphanList));
            }
        }

        /// <summary>
        /// Like RepeatList, this list is rebuilt only in OnUpdateVisibility, and its key 0 never
        /// means disabled.
        /// </summary>
        public IDictionary<int, string> TimeSendAnalogList
        {
            get => timeSendAnalogList;
            set
            {
                if (object.Equals(this.timeSendAnalogList, value))
                {
                    return;
                }
                this.timeSendAnalogList = value;
                this.OnPropertyChanged(nameof(TimeSendAnalogList));
            }
        }
        public IDictionary<int, string> PowerTxList
        {
            get => powerTxList;
            set
            {
                if (object.Equals(this.powerTxList, value))
                {
                    return;
                }
                this.powerTxList = value;
                this.OnPropertyChanged(nameof(PowerTxList));
            }
        }



        /// <summary>
        /// RouterId is a plain int that is saved and restored verbatim. It is left out of both
        /// OnDefault and OnCopyFrom.
        /// </summary>
        public int RouterId
        {
            get => routerId;
            set
            {
                if (this.routerId == value)
                {
                    return;
                }
                this.routerId = value;
                this.OnPropertyChanged(nameof(RouterId));
            }
        }

        /// <summary>
        /// Holds a TimeSleepList key and is the only setting whose change drives other state. The
        /// derived lists depend on it.
        /// </summary>
        public int TimeSleep
        {
            get => _TimeSleep;
            set
            {
                // The check is written the other way round from the sibling setters, but the
                // effect is the same: an unchanged value neither notifies nor calls
                // UpdateVisibility.
                if (_TimeSleep != value)
                {
                    _TimeSleep = value;
                    OnPropertyChanged(nameof(TimeSleep));
                    // This call runs after the field and the notification have been updated, so
                    // whatever it triggers reads the new key.
                    UpdateVisibility();
                }
            }
        }
                
        public int TimeHearConfig
        {
            get => _timeHearConfig;
            set
            {
                if (this._timeHearConfig == value)
                {
                    return;
                }
                this._timeHearConfig = value;
                this.OnPropertyChanged(nameof(TimeHearConfig));
            }
        }
        public int TimeoutConfig
        {
            get => _timeoutConfig;
            set
            {
                if (this._timeoutConfig == value)
                {
                    return;
                }
                this._timeoutConfig = value;
                this.OnPropertyChanged(nameof(TimeoutConfig));
            }
        }
        public int TimeHeartbeat
        {
            get => _timeHeartbeat;
            set
            {
                if (this._timeHeartbeat == value)
                {
                    return;
                }
                this._timeHeartbeat = value;
                this.OnPropertyChanged(nameof(TimeHeartbeat));
            }
        }
        public int TimeOrphan
        {
            get => _timeOrphan;
            set
            {
                if (this._timeOrphan == value)
                {
                    return;
                }
                this._timeOrphan = value;
                this.OnPropertyChanged(nameof(TimeOrphan));
            }
        }
        public int TimePressed
        {
            get => _timePressed;
            set
            {
                if (this._timePressed == value)
                {
                    return;
                }
                this._timePressed = value;
                this.OnPropertyChanged(nameof(TimePressed));
            }
        }
        public int TimeSleepOn
        {
            get => _timeSleepOn;
            set
            {
                if (this._timeSleepOn == value)
                {
                    return;
                }
                this._timeSleepOn = value;
                this.OnPropertyChanged(nameof(TimeSleepOn));
            }
        }
        public int BlinkLinked
        {
            get => _blinkLinked;
            set
            {
                if (this._blinkLinked == value)
                {
                    return;
                }
                this._blinkLinked = value;
                this.OnPropertyChanged(nameof(BlinkLinked));
            }
        }
        public int BlinkOrphan
        {
            get => _blinkOrphan;
            set
            {
                if (this._blinkOrphan == value)
                {
                    return;
                }
                this._blinkOrphan = value;
                this.OnPropertyChanged(nameof(BlinkOrphan));
            }
        }
        /// <summary>
        /// Stored and copied as one whole int, and no individual flag bits are examined in this
        /// class.
        /// </summary>
        public int OptionFlags
        {
            get => _optionFlags;
            set
            {
                if (this._optionFlags == value)
                {
                    return;
                }
                this._optionFlags = value;
                this.OnPropertyChanged(nameof(OptionFlags));
            }
        }
        /// <summary>
        /// This is the only double setting. The == test means any differing value, however small,
        /// raises a notification.
        /// </summary>
        public double BatteryWarningLevel
        {
            get => _batteryWarningLevel;
            set
            {
                if (this._batteryWarningLevel == value)
                {
                    return;
                }
                this._batteryWarningLevel = value;
                this.OnPropertyChanged(nameof(BatteryWarningLevel));
            }
        }


        /// <summary>
        /// These start null. repeatList and timeSendAnalogList stay null until OnUpdateVisibility
        /// first runs, and bindings to them see no entries before then.
        /// </summary>
        private IDictionary<int, string> timeSleepList;
        private IDictionary<int, string> repeatList;
        private IDictionary<int, string> timeoutConfigList;
        private IDictionary<int, string> timeSleepOnList;
        private IDictionary<int, string> blinkLinkedList;
        private IDictionary<int, string> blinkOrphanList;
        private IDictionary<int, string> timeSendAnalogList;
        private IDictionary<int, string> powerTxList;

        /// <summary>
        /// Backing value for RouterId, compared with == before each notification.
        /// </summary>
        private int routerId;

        /// <summary>
        /// This starts at 0, so an OnUndo or OnCopyFrom that assigns 0 does not count as a change
        /// and does not call UpdateVisibility.
        /// </summary>
        private int _TimeSleep;
        private int _timeHearConfig;
        private int _timeoutConfig;
        private int _timeHeartbeat;
        private int _timeOrphan;
        private int _timePressed;
        private int _timeSleepOn;
        private int _blinkLinked;
        private int _blinkOrphan;
        private int _optionFlags;
        private double _batteryWarningLevel;
    }
}
