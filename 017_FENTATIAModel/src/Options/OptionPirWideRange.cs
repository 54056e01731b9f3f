/*
 * Holds a wide-range PIR module's detection and LED settings: three detection channels (presence,
 * movement, alarm), each with a pulse count, window, threshold and single- and double-pulse flags,
 * plus three pyro sensor enables, LED flash, white and blue LED choices, and brightness. Every
 * setter stores the value and raises a property-change notification only when it differs. The
 * constructor fills two string collections of localization keys, for LED work modes and brightness
 * levels. Nothing else is set up, so numbers start at zero and flags at false. GetAsTag returns an
 * empty string, and Reset leaves everything unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using DuplineSmartSBQP360L24M = FENTATIA.Localization.Keys.Module.Dupline.Smart.SBQP360L24M;

namespace FENTATIA.Model.Options
{
    /// <inheritdoc />
    /// <summary>
    /// Defines the <see cref="OptionPirWideRange" />
    /// </summary>
    [Serializable]
    public class OptionPirWideRange : Option
    {
        #region Field Region

        /// <summary>
        /// Presence channel; the movement and alarm groups below repeat the same five fields with
        /// the same types.
        /// </summary>
        private int _presencePulses;
        private int _presenceWindow;
        private int _presenceThreshold;
        /// <summary>
        /// Single- and double-pulse are separate booleans; nothing here stops both being true or
        /// both being false.
        /// </summary>
        private bool _presenceSinglePulse;
        private bool _presenceDoublePulse;

        private int _movementPulses;
        private int _movementWindow;
        private int _movementThreshold;
        private bool _movementSinglePulse;
        private bool _movementDoublePulse;

        private int _alarmPulses;
        private int _alarmWindow;
        private int _alarmThreshold;
        private bool _alarmSinglePulse;
        private bool _alarmDoublePulse;

        /// <summary>
        /// Three independent enables; no rule requires at least one of them to be set.
        /// </summary>
        private bool _enablePyro1;
        private bool _enablePyro2;
        private bool _enablePyro3;

        private bool _enableLedFlash;
        /// <summary>
        /// Plain integers, stored as given with no range check.
        /// </summary>
        private int _whiteLedOption;
        private int _blueLedOption;

        private int _brightness;

        /// <summary>
        /// Both collections are built once, in the only constructor, which passes no owner to the
        /// base.
        /// </summary>
        private ObservableCollection<string> _ledWorkModeCollection;
        private ObservableCollection<string> _leBrightnessCollection;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionPirWideRange"/> class.
        /// Becomes optional after wm mount it, this are the options to edit on simulator
        /// </summary>
        public OptionPirWideRange() : base(OptionFamilies.Module_Pir_Wide_Range)
        {
            // Assigned through the property, so the field goes from null to a new collection and a
            // LedWorkModeCollection notification is raised during construction. It holds six
            // entries, in the order Off, Fastoutput, Presence, Movement, Alarm, GuideLed.
            this.LedWorkModeCollection = new ObservableCollection<string>()
            {
               DuplineSmartSBQP360L24M.LedWorkMode.Off,
               DuplineSmartSBQP360L24M.LedWorkMode.Fastoutput,
               DuplineSmartSBQP360L24M.LedWorkMode.Presence,
               DuplineSmartSBQP360L24M.LedWorkMode.Movement,
               DuplineSmartSBQP360L24M.LedWorkMode.Alarm,
               DuplineSmartSBQP360L24M.LedWorkMode.GuideLed,
            };

            // Three entries, in the order Low, High, Auto; this also raises a notification during
            // construction.
            this.LeBrightnessCollection = new ObservableCollection<string>()
            {
                DuplineSmartSBQP360L24M.LedBrightness.Low,
               DuplineSmartSBQP360L24M.LedBrightness.High,
               DuplineSmartSBQP360L24M.LedBrightness.Auto,
            };
        }

        #region Property Region

        /// <summary>
        /// No setter in this class limits pulses, windows or thresholds; zero or negative numbers
        /// are stored as given.
        /// </summary>
        public int PresencePulses
        {
            get => this._presencePulses;

            set
            {
                if (this._presencePulses != value)
                {
                    this._presencePulses = value;
                    // The literal passed here must match the property name, or anything listening
                    // for PresencePulses will not hear the change; the same holds for every setter
                    // below.
                    OnPropertyChanged("PresencePulses");
                }
            }
        }

        public int PresenceWindow
        {
            get => this._presenceWindow;

            set
            {
                if (this._presenceWindow != value)
                {
                    this._presenceWindow = value;
                    OnPropertyChanged("PresenceWindow");
                }
            }
        }

        public int PresenceThreshold
        {
            get => this._presenceThreshold;

            set
            {
                if (this._presenceThreshold != value)
                {
                    this._presenceThreshold = value;
                    OnPropertyChanged("PresenceThreshold");
                }
            }
        }

        public bool PresenceSinglePulse
        {
            get => this._presenceSinglePulse;

            set
            {
                // Setting this does not touch PresenceDoublePulse; each flag notifies only under
                // its own name.
                if (this._presenceSinglePulse != value)
                {
                    this._presenceSinglePulse = value;
                    OnPropertyChanged("PresenceSinglePulse");
                }
            }
        }

        public bool PresenceDoublePulse
        {
            get => this._presenceDoublePulse;

            set
            {
                if (this._presenceDoublePulse != value)
                {
                    this._presenceDoublePulse = value;
                    OnPropertyChanged("PresenceDoublePulse");
                }
            }
        }

        /// <summary>
        /// Movement values notify under their own names; changing one never alters the presence or
        /// alarm settings.
        /// </summary>
        public int MovementPulses
        {
            get => this._movementPulses;

            set
            {
                if (this._movementPulses != value)
                {
                    this._movementPulses = value;
                    OnPropertyChanged("MovementPulses");
                }
            }
        }

        public int MovementWindow
        {
            get => this._movementWindow;

            set
            {
                if (this._movementWindow != value)
                {
                    this._movementWindow = value;
                    OnPropertyChanged("MovementWindow");
                }
            }
        }

        public int MovementThreshold
        {
            get => this._movementThreshold;

            set
            {
                if (this._movementThreshold != value)
                {
                    this._movementThreshold = value;
                    OnPropertyChanged("MovementThreshold");
                }
            }
        }

        public bool MovementSinglePulse
        {
            get => this._movementSinglePulse;

            set
            {
                if (this._movementSinglePulse != value)
                {
                    this._movementSinglePulse = value;
                    OnPropertyChanged("MovementSinglePulse");
                }
            }
        }

        public bool MovementDoublePulse
        {
            get => this._movementDoublePulse;

            set
            {
                if (this._movementDoublePulse != value)
                {
                    this._movementDoublePulse = value;
                    OnPropertyChanged("MovementDoublePulse");
                }
            }
        }

        /// <summary>
        /// The alarm group is independent of presence and movement; equal thresholds or windows
        /// across channels are neither required nor prevented.
        /// </summary>
        public int AlarmPulses
        {
            get => this._alarmPulses;

            set
            {
                if (this._alarmPulses != value)
                {
                    this._alarmPulses = value;
                    OnPropertyChanged("AlarmPulses");
                }
            }
        }

        public int AlarmWindow
        {
            get => this._alarmWindow;

            set
            {
                if (this._alarmWindow != value)
                {
                    this._alarmWindow = value;
                    OnPropertyChanged("AlarmWindow");
                }
            }
        }

        public int AlarmThreshold
        {
            get => this._alarmThreshold;

            set
            {
                if (this._alarmThreshold != value)
                {
                    this._alarmThreshold = value;
                    OnPropertyChanged("AlarmThreshold");
                }
            }
        }

        public bool AlarmSinglePulse
        {
            get => this._alarmSinglePulse;

            set
            {
                if (this._alarmSinglePulse != value)
                {
                    this._alarmSinglePulse = value;
                    OnPropertyChanged("AlarmSinglePulse");
                }
            }
        }

        public bool AlarmDoublePulse
        {
            get => this._alarmDoublePulse;

            set
            {
                if (this._alarmDoublePulse != value)
                {
                    this._alarmDoublePulse = value;
                    OnPropertyChanged("AlarmDoublePulse");
                }
            }
        }

        /// <summary>
        /// Each pyro flag is stored on its own; switching one does not change the others.
        /// </summary>
        public bool EnablePyro1
        {
            get => this._enablePyro1;

            set
            {
                if (this._enablePyro1 != value)
                {
                    this._enablePyro1 = value;
                    OnPropertyChanged("EnablePyro1");
                }
            }
        }

        public bool EnablePyro2
        {
            get => this._enablePyro2;

            set
            {
                if (this._enablePyro2 != value)
                {
                    this._enablePyro2 = value;
                    OnPropertyChanged("EnablePyro2");
                }
            }
        }

        public bool EnablePyro3
        {
            get => this._enablePyro3;

            set
            {
                if (this._enablePyro3 != value)
                {
                    this._enablePyro3 = value;
                    OnPropertyChanged("EnablePyro3");
                }
            }
        }

        /// <summary>
        /// Independent of WhiteLedOption and BlueLedOption; setting it changes no other LED value.
        /// </summary>
        public bool EnableLedFlash
        {
            get => this._enableLedFlash;

            set
            {
                if (this._enableLedFlash != value)
                {
                    this._enableLedFlash = value;
                    OnPropertyChanged("EnableLedFlash");
                }
            }
        }

        public int WhiteLedOption
        {
            get => this._whiteLedOption;

            set
            {
                if (this._whiteLedOption != value)
                {
                    this._whiteLedOption = value;
                    OnPropertyChanged("WhiteLedOption");
                }
            }
        }

        public int BlueLedOption
        {
            get => this._blueLedOption;

            set
            {
                if (this._blueLedOption != value)
                {
                    this._blueLedOption = value;
                    OnPropertyChanged("BlueLedOption");
                }
            }
        }

        /// <summary>
        /// Stored as given; like the LED options, no bounds apply.
        /// </summary>
        public int Brightness
        {
            get => this._brightness;

            set
            {
                if (this._brightness != value)
                {
                    this._brightness = value;
                    OnPropertyChanged("Brightness");
                }
            }
        }

        #endregion Property Region

        #region Method Region

        /// <summary>
        /// The GetAsTag
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// The Reset
        /// </summary>
        public override void Reset()
        {
        }

        #endregion Method Region

        /// <summary>
        /// Gets or sets the LedWorkModeCollection
        /// </summary>
        public ObservableCollection<string> LedWorkModeCollection
        {
            get => this._ledWorkModeCollection;
            set
            {
                // Reference comparison: assigning the same instance raises nothing. Adding or
                // removing items is reported by ObservableCollection's own events, not by this
                // setter.
                if (this._ledWorkModeCollection != value)
                {
                    this._ledWorkModeCollection = value;
                    OnPropertyChanged("LedWorkModeCollection");
                }
            }
        }

        /// <summary>
        /// Gets or sets the LeBrightnessCollection
        /// </summary>
        public ObservableCollection<string> LeBrightnessCollection
        {
            get => this._leBrightnessCollection;
            set
            {
                // Same rule as LedWorkModeCollection: only a different instance raises
                // LeBrightnessCollection, and null is accepted.
                if (this._leBrightnessCollection != value)
                {
                    this._leBrightnessCollection = value;
                    OnPropertyChanged("LeBrightnessCollection");
                }
            }
        }
    }
}
