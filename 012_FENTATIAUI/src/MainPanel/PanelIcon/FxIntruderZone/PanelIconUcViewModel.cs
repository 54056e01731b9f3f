/*
 * Turns the intruder-zone function's status flag word into a set of on/off icon items for display.
 * The constructor resolves the element to its predefined FnIntruderZone model and builds one
 * IconItem per status. Each item gets one or two icon paths and a label, taken from GetFlagString
 * for the matching flag or from a localization key. OnReload then reads the current flags value
 * once, casts it to FlagEnum and sets each item's Bit from the matching flag, with Alarm derived
 * from two flags. The model field links these two steps, so the constructor must have resolved it
 * before OnReload runs.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxIntruderZone
{
    using FENTATIA.Assets;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using static FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum;
    using static FENTATIA.Localization.Keys.Function;
    using static FENTATIA.Localization.Keys.Function.Alarm;
    using static FENTATIA.Localization.Keys.Function.Alarm.IntruderZone;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;

    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Set once in the constructor. It stays null when the element is not an IFunction, or when
        /// its predefined function is not an FnIntruderZone, because both casts use as.
        /// </summary>
        private FnIntruderZone _FxModel;

        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The model is resolved before the items are built, but nothing in the constructor
            // reads it, so a null result is not detected at construction time.
            this._FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnIntruderZone;

            // Unlike the other items, ArmedDisarmed carries two icon paths and two labels: the
            // flag string for ArInDarmedFlag and the localized disarmed status. A single item
            // therefore covers both states of that one flag.
            this.ArmedDisarmed = new IconItem("MainPanel/Functions/Status/Alarm/Armed.svg", "MainPanel/Functions/Status/Alarm/Disarmed.svg",
                                              GetFlagString((int)FlagEnum.ArInDarmedFlag), StatusDisarmed.Localize());
            this.On = new IconItem("MainPanel/Functions/Status/Alarm/InOn.svg", GetFlagString((int)FlagEnum.InOn));
            this.WasOn = new IconItem("MainPanel/Functions/Status/Alarm/InWasOn.svg", GetFlagString((int)FlagEnum.InWasOn));
            // Alarm has no flag of its own, so its label comes from a localization key rather than
            // GetFlagString; its Bit is computed in OnReload from two other flags.
            this.Alarm = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", StatusAlarm.Localize());
            this.AlarmAck = new IconItem("MainPanel/Functions/Status/Alarm/Acknowledged.svg", GetFlagString((int)FlagEnum.InAcknowledge));
            this.Arming = new IconItem("MainPanel/Functions/Status/Alarm/Arming.svg", GetFlagString((int)FlagEnum.InArming));
            this.Disarming = new IconItem("MainPanel/Functions/Status/Alarm/Disarming.svg", GetFlagString((int)FlagEnum.InDearming));
            this.Reset = new IconItem("MainPanel/Functions/Status/Alarm/ResetStatus.svg", GetFlagString((int)FlagEnum.InReset));
            this.ResetTimer = new IconItem("MainPanel/Functions/Status/Alarm/AlarmResetRunning.svg", GetFlagString((int)FlagEnum.InResetTimer));
            this.TestOn = new IconItem("MainPanel/Functions/Status/Alarm/TestOnActivated.svg", GetFlagString((int)FlagEnum.InTestOnFlag));
            this.TestOff = new IconItem("MainPanel/Functions/Status/Alarm/TestOffActivated.svg", GetFlagString((int)FlagEnum.InTestOffFlag));
            this.Siren = new IconItem("MainPanel/Functions/Status/Alarm/SirenOn.svg", GetFlagString((int)FlagEnum.InSiren));
            this.SirenTimer = new IconItem("MainPanel/Functions/Status/Alarm/AlarmSirenRunning.svg", GetFlagString((int)FlagEnum.InSirenTimer));
        }

        /// <summary>
        /// Reads the flags word once per call, so every item is set from the same snapshot. It
        /// changes Bit on the existing items rather than replacing them, so the notifying setters
        /// below are not invoked here. _FxModel must be non-null, since it is dereferenced without
        /// a check.
        /// </summary>
        protected override void OnReload()
        {
            // The raw CurrentValue is cast straight to FlagEnum. Any bits with no named member are
            // kept in the value, but no item reads them.
            FlagEnum flags = (FlagEnum)this._FxModel.Status.Flags.CurrentValue;
            this.ArmedDisarmed.Bit = flags.HasFlag(FlagEnum.ArInDarmedFlag);
            // HasFlag is true only when every bit of the given member is set in the snapshot, so
            // each item mirrors its own flag independently of the others.
            this.On.Bit = flags.HasFlag(FlagEnum.InOn);
            this.WasOn.Bit = flags.HasFlag(FlagEnum.InWasOn);
            // Alarm is true only when the zone is both on and armed. With InOn and ArInDarmedFlag
            // both set it is true. With InOn set but ArInDarmedFlag clear it is false, even though
            // On itself shows true.
            this.Alarm.Bit = flags.HasFlag(FlagEnum.InOn) && flags.HasFlag(FlagEnum.ArInDarmedFlag);
            this.AlarmAck.Bit = flags.HasFlag(FlagEnum.InAcknowledge);
            this.Arming.Bit =  flags.HasFlag(FlagEnum.InArming);
            this.Disarming.Bit = flags.HasFlag(FlagEnum.InDearming);
            this.Reset.Bit = flags.HasFlag(FlagEnum.InReset);
            this.ResetTimer.Bit = flags.HasFlag(FlagEnum.InResetTimer);
            this.TestOn.Bit = flags.HasFlag(FlagEnum.InTestOnFlag);
            this.TestOff.Bit = flags.HasFlag(FlagEnum.InTestOffFlag);
            this.Siren.Bit = flags.HasFlag(FlagEnum.InSiren);
            this.SirenTimer.Bit = flags.HasFlag(FlagEnum.InSirenTimer);
        }

        #region property

        private IconItem armedDisarmed;

        /// <summary>
        /// Every property below follows one pattern. object.Equals skips the store when the value
        /// is equal, so PropertyChanged fires only when a different item is assigned; storing the
        /// same instance again raises nothing.
        /// </summary>
        public IconItem ArmedDisarmed
        {
            get { return this.armedDisarmed; }
            set
            {
                // object.Equals treats two nulls as equal and null versus an item as unequal, so
                // the constructor's first assignment of each item always raises PropertyChanged.
                if (object.Equals(this.armedDisarmed, value))
                {
                    return;
                }

                this.armedDisarmed = value;
                OnPropertyChanged("ArmedDisarmed");
            }
        }

        private IconItem on;

        public IconItem On
        {
            get { return this.on; }
            set
            {
                if (object.Equals(this.on,value))
                {
                    return;
                }

                this.on = value;
                OnPropertyChanged("On");
            }
        }

        private IconItem wasOn;

        public IconItem WasOn
        {
            get { return this.wasOn; }
            set
            {
                if (object.Equals(this.wasOn, value))
                {
                    return;
                }

                this.wasOn = value;
                OnPropertyChanged("WasOn");
            }
        }

        private IconItem alarm;

        /// <summary>
        /// Alarm's Bit is derived in OnReload rather than read from one flag, but its property
        /// behaves like the rest.
        /// </summary>
        public IconItem Alarm
        {
            get { return this.alarm; }
            set
            {
                if (object.Equals(this.alarm, value))
                {
                    return;
                }

                this.alarm = value;
                OnPropertyChanged("Alarm");
            }
        }

        private IconItem alarmAck;

        public IconItem AlarmAck
        {
            get { return this.alarmAck; }
            set
            {
                if (object.Equals(this.alarmAck, value))
                {
                    return;
                }

                this.alarmAck = value;
                OnPropertyChanged("AlarmAck");
            }
        }

        private IconItem arming;

        public IconItem Arming
        {
            get { return this.arming; }
            set
            {
                if (object.Equals(this.arming, value))
                {
                    return;
                }

                this.arming = value;
                OnPropertyChanged("Arming");
            }
        }

        private IconItem disarming;

        public IconItem Disarming
        {
            get { return this.disarming; }
            set
            {
                if (object.Equals(this.disarming, value))
                {
                    return;
                }

                this.disarming = value;
                OnPropertyChanged("Disarming");
            }
        }

        private IconItem reset;

        public IconItem Reset
        {
            get { return this.reset; }
            set
            {
                if (object.Equals(this.reset, value))
                {
                    return;
                }

                this.reset = value;
                OnPropertyChanged("Reset");
            }
        }

        private IconItem resetTimer;

        public IconItem ResetTimer
        {
            get { return this.resetTimer; }
            set
            {
                if (object.Equals(this.resetTimer, value))
                {
                    return;
                }

                this.resetTimer = value;
                OnPropertyChanged("ResetTimer");
            }
        }

        private IconItem testOn;

        public IconItem TestOn
        {
            get { return this.testOn; }
            set
            {
                if (object.Equals(this.testOn, value))
                {
                    return;
                }

                this.testOn = value;
                OnPropertyChanged("TestOn");
            }
        }

        private IconItem testOff;

        public IconItem TestOff
        {
            get { return this.testOff; }
            set
            {
                if (object.Equals(this.testOff, value))
                {
                    return;
                }

                this.testOff = value;
                OnPropertyChanged("TestOff");
            }
        }

        private IconItem siren;

        public IconItem Siren
        {
            get { return this.siren; }
            set
            {
                if (object.Equals(this.siren, value))
                {
                    return;
                }

                this.siren = value;
                OnPropertyChanged("Siren");
            }
        }

        private IconItem sirenTimer;

        /// <summary>
        /// Last of the notifying properties. Within this class each one is assigned only in the
        /// constructor, so later updates reach the view through the items' Bit values, not through
        /// these setters.
        /// </summary>
        public IconItem SirenTimer
        {
            get { return this.sirenTimer; }
            set
            {
                if (object.Equals(this.sirenTimer, value))
                {
                    return;
                }

                this.sirenTimer = value;
                OnPropertyChanged("SirenTimer");
            }
        }

        #endregion
    }
}
