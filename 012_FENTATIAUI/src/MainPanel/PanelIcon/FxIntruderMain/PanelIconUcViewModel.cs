/*
 * Summarises an intruder alarm main function's status flags into fourteen icons. The constructor
 * resolves the intruder main model and creates each icon, taking its tooltip either from a
 * localized tooltip key or from the flag's own text. Each reload reads the current flags once and
 * sets every icon's Bit. Some icons follow a single flag, while the rest OR a group of flags, so
 * one flag can light several icons. Armed alone also depends on a flag being absent: it stays dark
 * whenever AllArmed is set.
 */
using System;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
using static FENTATIA.Localization.Keys.Function.Alarm.IntruderMain;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxIntruderMain
{
    /// <summary>
    /// In the shown code the backing icons are assigned only in the constructor, and OnReload
    /// rewrites only their Bit values.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        private FnIntruderMain _FxModel;
        private IconItem _allDisarmed;
        private IconItem _allArmed;
        private IconItem _disarmed;
        private IconItem _armed;
        private IconItem _arming;
        private IconItem _disarming;
        private IconItem _alarm;
        private IconItem _wasAlarm;
        private IconItem _acked;
        private IconItem _reset;
        private IconItem _resetTimer;
        private IconItem _testOn;
        private IconItem _testOff;
        private IconItem _siren;
        
        /// <summary>
        /// Each setter raises PropertyChanged only when Equals reports a different icon.
        /// </summary>
        public IconItem AllDisarmed { get => _allDisarmed; set { if (Equals(_allDisarmed, value)) { return; } _allDisarmed = value; OnPropertyChanged(nameof(AllDisarmed)); } }
        public IconItem AllArmed { get => _allArmed; set { if (Equals(_allArmed, value)) { return; } _allArmed = value; OnPropertyChanged(nameof(AllArmed)); } }
        public IconItem Disarmed { get => _disarmed; set { if (Equals(_disarmed, value)) { return; } _disarmed = value; OnPropertyChanged(nameof(Disarmed)); } }
        public IconItem Armed { get => _armed; set { if (Equals(_armed, value)) { return; } _armed = value; OnPropertyChanged(nameof(Armed)); } }
        public IconItem Arming { get => _arming; set { if (Equals(_arming, value)) { return; } _arming = value; OnPropertyChanged(nameof(Arming)); } }
        public IconItem Disarming { get => _disarming; set { if (Equals(_disarming, value)) { return; } _disarming = value; OnPropertyChanged(nameof(Disarming)); } }
        public IconItem Alarm { get => _alarm; set { if (Equals(_alarm, value)) { return; } _alarm = value; OnPropertyChanged(nameof(Alarm)); } }
        public IconItem WasAlarm { get => _wasAlarm; set { if (Equals(_wasAlarm, value)) { return; } _wasAlarm = value; OnPropertyChanged(nameof(WasAlarm)); } }
        public IconItem Acked { get => _acked; set { if (Equals(_acked, value)) { return; } _acked = value; OnPropertyChanged(nameof(Acked)); } }
        public IconItem Reset { get => _reset; set { if (Equals(_reset, value)) { return; } _reset = value; OnPropertyChanged(nameof(Reset)); } }
        public IconItem ResetTimer { get => _resetTimer; set { if (Equals(_resetTimer, value)) { return; } _resetTimer = value; OnPropertyChanged(nameof(ResetTimer)); } }
        public IconItem TestOn { get => _testOn; set { if (Equals(_testOn, value)) { return; } _testOn = value; OnPropertyChanged(nameof(TestOn)); } }
        public IconItem TestOff { get => _testOff; set { if (Equals(_testOff, value)) { return; } _testOff = value; OnPropertyChanged(nameof(TestOff)); } }
        public IconItem Siren { get => _siren; set { if (Equals(_siren, value)) { return; } _siren = value; OnPropertyChanged(nameof(Siren)); } }

        public PanelIconUcViewModel(IElement iEle):base(iEle)
        {
            // Null when the element does not resolve to an FnIntruderMain. OnReload then leaves
            // every icon as it is.
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnIntruderMain;

            // Icons for grouped states (AllDisarmed, Disarmed, Armed, Arming, Disarming, Alarm,
            // WasAlarm, Acked) take a localized tooltip key. The icons that map a single flag take
            // that flag's text from GetFlagString.
            AllDisarmed = new IconItem("MainPanel/Functions/Status/Alarm/AllDisarmed.svg", Tooltip.StatusAllDisarmed.Localize());
            AllArmed = new IconItem("MainPanel/Functions/Status/Alarm/AllArmedWithoutAlarm.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.AllArmed));
            Disarmed = new IconItem("MainPanel/Functions/Status/Alarm/SomeDisarmed.svg", Tooltip.StatusSomeDisarmed.Localize());
            Armed = new IconItem("MainPanel/Functions/Status/Alarm/SomeArmed.svg", Tooltip.StatusSomeArmed.Localize());
            Arming = new IconItem("MainPanel/Functions/Status/Alarm/SomeArming.svg", Tooltip.StatusSomeArming.Localize());
            Disarming = new IconItem("MainPanel/Functions/Status/Alarm/SomeDisarming.svg", Tooltip.StatusSomeDisarming.Localize());
            Alarm = new IconItem("MainPanel/Functions/Status/Alarm/SomeAlarm.svg", Tooltip.StatusSomeAlarm.Localize());
            WasAlarm = new IconItem("MainPanel/Functions/Status/Alarm/SomeWasAlarm.svg", Tooltip.StatusSomeWasAlarm.Localize());
            Acked = new IconItem("MainPanel/Functions/Status/Alarm/SomeAlarmAcknowledged.svg", Tooltip.StatusSomeAcked.Localize());
            Reset = new IconItem("MainPanel/Functions/Status/Alarm/SomeResetOn.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.ResetAllOn));
            ResetTimer = new IconItem("MainPanel/Functions/Status/Alarm/AlarmResetRunning.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.ResetAllTimer));
            TestOn = new IconItem("MainPanel/Functions/Status/Alarm/SomeIntrusioneOnTest.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.AllInTestOn));
            TestOff = new IconItem("MainPanel/Functions/Status/Alarm/SomeIntrusioneOffTest.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.AllInTestOff));
            Siren = new IconItem("MainPanel/Functions/Status/Alarm/SirenOn.svg", IntruderMainEnum.GetFlagString(IntruderMainEnum.FlagEnum.OnSiren));
        }

        /// <summary>
        /// Every icon is recomputed from the same flags value, so the set of lit icons reflects one
        /// reading of the status.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel == null)
                return;

            // CurrentValue is read once and cast to the enum, so all fourteen tests below use the
            // same value.
            var flags = (IntruderMainEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // Lit by either the partial or the full all-disarmed flag.
            AllDisarmed.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.AllDisarmedPartially) || flags.HasFlag(IntruderMainEnum.FlagEnum.AllDisarmed);
            AllArmed.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.AllArmed);
            // Lit whether one sector or several are reported disarmed.
            Disarmed.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.DisarmedOneSector) || flags.HasFlag(IntruderMainEnum.FlagEnum.DisarmedMultipeSector);
            // Needs AllArmed clear plus at least one of the five Out flags. ArmedKeyOut alone
            // lights Armed, but ArmedKeyOut together with AllArmed lights only AllArmed, so these
            // two icons are never lit together.
            Armed.Bit = !flags.HasFlag(IntruderMainEnum.FlagEnum.AllArmed) && (flags.HasFlag(IntruderMainEnum.FlagEnum.BlackBoxOut) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedTimeProgammedOut) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedKeyOut) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionOut) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLow));
            // ORs the five ToArming flags, one each for black box, time programmed, key,
            // interconnection and battery low. The Disarming test below mirrors this with the five
            // ToDisarming flags.
            Arming.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.BlackBoxToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedTimeProgammedToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedKeyToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLowToArming);
            Disarming.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.BlackBoxToDisarming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedTimeProgammedToDisarming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedKeyToDisarming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionToDisarming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLowToDisarming);
            // Reuses the two time-programmed transition flags, so ArmedTimeProgammedToArming alone
            // lights both Arming and Alarm.
            Alarm.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedTimeProgammedToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedTimeProgammedToDisarming);
            // Likewise reuses the key transition flags: ArmedKeyToArming alone lights both Arming
            // and WasAlarm.
            WasAlarm.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedKeyToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedKeyToDisarming);
            // Covers all three phases (ToArming, Out, ToDisarming) of both the interconnection and
            // battery-low sources. ArmedBatteryLow alone lights Acked and, when AllArmed is clear,
            // Armed as well.
            Acked.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionOut) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedInterconnectionToDisarming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLowToArming) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLow) || flags.HasFlag(IntruderMainEnum.FlagEnum.ArmedBatteryLowToDisarming);
            // The remaining five icons each copy one flag directly, with no grouping.
            Reset.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.ResetAllOn);
            ResetTimer.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.ResetAllTimer);
            TestOn.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.AllInTestOn);
            TestOff.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.AllInTestOff);
            Siren.Bit = flags.HasFlag(IntruderMainEnum.FlagEnum.OnSiren);
        }
    }
}
