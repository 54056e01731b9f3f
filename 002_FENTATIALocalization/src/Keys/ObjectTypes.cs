// Default names and status labels that the tool's object types (017 ToolBehaviour) show; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Alarm
        {
            /// <summary>
            /// Holds the alarm type's own Description and Name, then one nested class per alarm
            /// function, each with its own Description and Name pair. A key is reached by its full
            /// path, such as Function.Alarm.DefaultNames.FnAlarmSiren.Name. The bare field names
            /// repeat in every nested class, and the string literals are the same in all of them,
            /// so the literal alone never tells two functions apart.
            /// </summary>
            public static class DefaultNames
            {
                /// <summary>
                /// The alarm type's own description, kept apart from the per-function descriptions
                /// below. The field is static readonly, not const. It cannot be reassigned outside
                /// the type's initializer, and it cannot serve as an attribute argument or a switch
                /// case label.
                /// </summary>
                public static readonly Key Description = "Description";
                /// <summary>
                /// Name and Description form the pair that every function class below repeats. Code
                /// that shows a function's name and its description reads both fields from the same
                /// nested class.
                /// </summary>
                public static readonly Key Name = "Name";

                /// <summary>
                /// Custom1 and Custom2 are two separate static classes, not one indexed list. Code
                /// that picks a custom slot has to name the class itself, because there is no index
                /// to compute or loop over.
                /// </summary>
                public static class FnAlarmCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAlarmCustom2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The main alarm function's pair. Each nested class is a type of its own, so its
                /// static fields are set up no later than the first access to one of them. That
                /// happens independently of Alarm.DefaultNames and of the sibling classes.
                /// </summary>
                public static class FnAlarmMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The alarm type's siren function. It is distinct from
                /// Function.Alarm.Siren.DefaultNames further down, which belongs to the separate
                /// Siren class nested in Alarm. The two paths share no fields, so editing one
                /// leaves the other as it was.
                /// </summary>
                public static class FnAlarmSiren
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }

            public static partial class IntruderMain
            {
                /// <summary>
                /// IntruderMain sits inside Alarm, so its default names live at
                /// Function.Alarm.IntruderMain.DefaultNames. That path is apart from
                /// Function.Alarm.DefaultNames, and the shared Alarm prefix does not make the two
                /// share any field.
                /// </summary>
                public static class DefaultNames
                {
                    /// <summary>
                    /// The type-level pair for IntruderMain, read beside the per-function classes
                    /// that follow.
                    /// </summary>
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    /// <summary>
                    /// This type has four custom slots, Custom1 to Custom4, while
                    /// Alarm.DefaultNames has two. Code that walks custom slots cannot assume one
                    /// count for every type.
                    /// </summary>
                    public static class FnIntruderMainCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom3
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderMainCustom4
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    /// <summary>
                    /// The doubled Main is the type name IntruderMain followed by the function
                    /// suffix Main. It follows the same pattern as the other classes here: Fn, then
                    /// the type, then the function.
                    /// </summary>
                    public static class FnIntruderMainMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    /// <summary>
                    /// The intruder-main siren function. It has its own pair, separate from both
                    /// FnAlarmSiren and the Siren type's classes.
                    /// </summary>
                    public static class FnIntruderMainSiren
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class IntruderZone
            {
                /// <summary>
                /// IntruderZone matches IntruderMain class for class: Custom1 to Custom4, Main and
                /// Siren, with the prefix FnIntruderZone in place of FnIntruderMain. The two sets
                /// are independent types, so a change to one does not carry over to the other.
                /// </summary>
                public static class DefaultNames
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    public static class FnIntruderZoneCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom3
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneCustom4
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    /// <summary>
                    /// The zone's main function pair. In the source it mirrors FnIntruderMainMain,
                    /// but it is a distinct class.
                    /// </summary>
                    public static class FnIntruderZoneMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnIntruderZoneSiren
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Siren
            {
                /// <summary>
                /// Siren's DefaultNames carries Custom1, Custom2 and Main like Alarm, and adds a
                /// State class, which Alarm.DefaultNames does not declare.
                /// </summary>
                public static class DefaultNames
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    public static class FnSirenCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnSirenCustom2
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnSirenMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    /// <summary>
                    /// Siren's state function. It gets its own Description and Name like every
                    /// other function class.
                    /// </summary>
                    public static class FnSirenState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }
        }

        public static partial class AnalogOutput10V
        {
            /// <summary>
            /// AnalogOutput10V has Custom1, State and Value, plus two error functions, ErrorInput
            /// and ErrorWrite. Each error function has its own pair, so the two errors can carry
            /// different texts.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnAnalogOutput10VCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// ErrorInput and ErrorWrite below are separate classes. A caller chooses between
                /// them by naming the class.
                /// </summary>
                public static class FnAnalogOutput10VErrorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAnalogOutput10VErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAnalogOutput10VState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The output's value function. Along with State it is one of the five function
                /// classes that DctOutputAnalog and DctOutputDigital also declare under their own
                /// prefixes.
                /// </summary>
                public static class FnAnalogOutput10VValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class AstronomicalClock
        {
            /// <summary>
            /// AstronomicalClock uses the three-class layout Custom1, Main and State. Calendar,
            /// SmartCalendar, Switch and each Timer kind use the same layout, but every one of them
            /// is its own type, so nothing is shared between them.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnAstronomicalClockCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAstronomicalClockMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnAstronomicalClockState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Calendar
        {
            /// <summary>
            /// Calendar's classes match AstronomicalClock's layout, with the FnCalendar prefix.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnCalendarCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCalendarMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCalendarState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Comparator
        {
            /// <summary>
            /// Comparator has the common Custom1, Main and State, plus Input, RefHigh, RefLow and
            /// AnalogOut. That makes seven function classes, each with its own pair.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// The comparator's analog output function, declared first because the classes here
                /// are in alphabetical order by name.
                /// </summary>
                public static class FnComparatorAnalogOut
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The comparator's input function, kept apart from the two reference classes that
                /// follow.
                /// </summary>
                public static class FnComparatorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// RefHigh and RefLow are two separate classes. Code naming a reference must pick
                /// one of them explicitly.
                /// </summary>
                public static class FnComparatorRefHigh
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorRefLow
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnComparatorState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Counter
        {
            /// <summary>
            /// Counter's function classes are Custom, InputAdjustable, InputAdjustableRollover,
            /// InputCounter, Main and State.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// FnCounterCustom carries no digit, unlike the Custom1 classes of its sibling
                /// types. Code must use this exact name, because no FnCounterCustom1 is declared
                /// under Counter.
                /// </summary>
                public static class FnCounterCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// FnCounterInputAdjustable and FnCounterInputAdjustableRollover are unrelated
                /// classes even though one name extends the other. Each holds its own pair.
                /// </summary>
                public static class FnCounterInputAdjustable
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterInputAdjustableRollover
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The counter's counting-input function, separate from the two adjustable inputs
                /// above.
                /// </summary>
                public static class FnCounterInputCounter
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class CounterAlarm
        {
            /// <summary>
            /// CounterAlarm declares nine function classes: Alarm, CountDelta, CountValue, Custom1,
            /// Enable, InputAlarm, State, Time and Warning, each with its own pair.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// FnCounterAlarmAlarm is the alarm function. FnCounterAlarmInputAlarm below is a
                /// different class, and the two keep separate texts.
                /// </summary>
                public static class FnCounterAlarmAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// CountDelta and CountValue are distinct classes whose names differ only in the
                /// last word. A key taken from the wrong one still compiles.
                /// </summary>
                public static class FnCounterAlarmCountDelta
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmCountValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The enable function of the counter alarm, a class of its own like the rest.
                /// </summary>
                public static class FnCounterAlarmEnable
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmInputAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// Time and Warning are the last two counter-alarm functions in alphabetical order.
                /// </summary>
                public static class FnCounterAlarmTime
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnCounterAlarmWarning
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputAnalog
        {
            /// <summary>
            /// DctOutputAnalog declares the same five function classes as AnalogOutput10V: Custom1,
            /// ErrorInput, ErrorWrite, State and Value. The prefix here is FnDctOutputAnalog.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnDctOutputAnalogCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogErrorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputAnalogValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputDigital
        {
            /// <summary>
            /// DctOutputDigital follows the same five-class layout as DctOutputAnalog, with its own
            /// prefix and its own pairs.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnDctOutputDigitalCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalErrorInput
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputDigitalValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class DctOutputMultistate
        {
            /// <summary>
            /// DctOutputMultistate declares four function classes: Custom1, ErrorWrite, State and
            /// Value. There is no ErrorInput class here, so code written for all three Dct output
            /// types cannot name one for this type.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnDctOutputMultistateCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateErrorWrite
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnDctOutputMultistateValue
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class HourCounting
        {
            /// <summary>
            /// The type is HourCounting, but its nested classes use the prefix FnHourCounter. The
            /// names must be written as declared, not built from the type name.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// The hour counter's alarm function. Its warning counterpart is
                /// FnHourCounterWarning further down.
                /// </summary>
                public static class FnHourCounterAlarm
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnHourCounterWarning
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Math
        {
            /// <summary>
            /// Inside Function and its nested classes, the simple name Math binds to this class,
            /// not to System.Math. A call such as Math.Max written there fails to compile, and the
            /// framework class has to be written as global::System.Math.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// Math has four numbered main functions, Main1 to Main4, instead of one Main plus
                /// custom slots. Each number is a separate class.
                /// </summary>
                public static class FnMathMain1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain3
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMathMain4
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Motor
        {
            public static partial class DefaultNames
            {
                /// <summary>
                /// Motor's DefaultNames is partial and declares only Description at its own level.
                /// Its nested classes use the prefix Sig and a signal name, not the
                /// Fn-type-function pattern of the other types.
                /// </summary>
                public static readonly Key Description = "Description";

                /// <summary>
                /// Custom signal pair for Motor. Like the classes that follow, it is reached as
                /// Function.Motor.DefaultNames.SigCustom1.
                /// </summary>
                public static class SigCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// SigMovement, SigMovement0 and SigMovement100 are three independent classes. The
                /// digits are part of the class names, and each class holds its own pair.
                /// </summary>
                public static class SigMovement
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigMovement0
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigMovement100
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The position signal pair. Together with the state and tilt classes that follow,
                /// it completes Motor's seven signal classes.
                /// </summary>
                public static class SigPosition
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class SigState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The tilt signal pair, the last of Motor's signal classes in alphabetical order.
                /// </summary>
                public static class SigTilt
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Multigate
        {
            /// <summary>
            /// Multigate uses the same four numbered main classes as Math, Main1 to Main4, under
            /// the prefix FnMultigate.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnMultigateMain1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain3
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnMultigateMain4
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Program
        {
            /// <summary>
            /// Program has a single function class, FnMainStatus. Its name leaves out the type name
            /// that the other types put after Fn.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnMainStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Sequence
        {
            /// <summary>
            /// Sequence has Custom1, Main and State, plus a Step class.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnSequenceCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSequenceMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSequenceState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The step function pair. It appears only under Sequence.
                /// </summary>
                public static class FnSequenceStep
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class SmartCalendar
        {
            /// <summary>
            /// SmartCalendar repeats Calendar's three-class layout under its own prefix. Its keys
            /// are separate fields from Calendar's.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnSmartCalendarCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSmartCalendarMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSmartCalendarState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Switch
        {
            /// <summary>
            /// Switch uses the same Custom1, Main and State layout.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                public static class FnSwitchCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSwitchMain
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnSwitchState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class System
        {
            /// <summary>
            /// Inside Function and its nested classes, the simple name System binds to this class.
            /// Any reference there to the framework's System namespace has to be written with the
            /// global:: prefix.
            /// </summary>
            public static class DefaultNames
            {
                public static readonly Key Description = "Description";
                public static readonly Key Name = "Name";

                /// <summary>
                /// SigDiag uses the Sig prefix, like Motor's signals. It is System's only function
                /// class.
                /// </summary>
                public static class SigDiag
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }

            /// <summary>
            /// DiagBits holds five plain keys, one for each diagnostic flag it names: internet
            /// connection, two Modbus RTU lines, Modbus TCP, and the MQTT service. These are single
            /// keys, not Description and Name pairs, and the class stores no bit positions, only
            /// the keys.
            /// </summary>
            public static class DiagBits
            {
                public static readonly Key InternetConnection = "InternetConnection";
                /// <summary>
                /// ModbusRtu1 and ModbusRtu2 are separate keys, so the two RTU lines can carry
                /// different labels.
                /// </summary>
                public static readonly Key ModbusRtu1 = "ModbusRtu1";
                public static readonly Key ModbusRtu2 = "ModbusRtu2";
                public static readonly Key ModbusTcp = "ModbusTcp";
                public static readonly Key MqttService = "MqttService";
            }
        }

        public static partial class TemperatureSystem
        {
            public static partial class DefaultNames
            {
                /// <summary>
                /// TemperatureSystem's DefaultNames is partial and declares only Description at its
                /// own level. Three function classes use the prefix FnTemperatureSys (PumpCool,
                /// PumpHeat, TemperatureOutdoorDmd), while Custom1, State, Summer and Winter use
                /// FnTemperatureSystem. Both prefixes occur, so each name must be written as
                /// declared.
                /// </summary>
                public static readonly Key Description = "Description";

                /// <summary>
                /// PumpCool and PumpHeat below are separate classes with separate pairs.
                /// </summary>
                public static class FnTemperatureSysPumpCool
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSysPumpHeat
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The outdoor-temperature function of the temperature system. It is distinct from
                /// FnTemperatureZoneTemperatureOutdoor under TemperatureZone.
                /// </summary>
                public static class FnTemperatureSysTemperatureOutdoorDmd
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemCustom1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// Summer and Winter are two classes, each with its own pair. Choosing between them
                /// is a matter of naming the class.
                /// </summary>
                public static class FnTemperatureSystemSummer
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureSystemWinter
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class TemperatureZone
        {
            public static partial class DefaultNames
            {
                /// <summary>
                /// TemperatureZone's DefaultNames declares no type-level pair, only function
                /// classes. Most come in matching Cool and Heat sets: Analog, AnalogFan, Custom,
                /// Sp, State, StateFan, StateSp, Status, Temperature and TemperatureAux. The
                /// zone-wide classes are Co2, Humidity, SharedAnalog0, SharedAnalog1, State,
                /// TemperatureOutdoor and TemperatureRoom.
                /// </summary>
                public static class FnTemperatureZoneCo2
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// FnTemperatureZoneCoolAnalog and FnTemperatureZoneCoolAnalogFan are unrelated
                /// classes even though one name extends the other.
                /// </summary>
                public static class FnTemperatureZoneCoolAnalog
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolAnalogFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The cooling custom slot has no digit, so it is named
                /// FnTemperatureZoneCoolCustom, not a Custom1 class.
                /// </summary>
                public static class FnTemperatureZoneCoolCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// CoolState and CoolStatus are distinct classes whose names differ by one word. A
                /// key from the wrong one still compiles and shows the other class's text.
                /// </summary>
                public static class FnTemperatureZoneCoolState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// CoolStateFan and CoolStateSp are two further state classes for cooling, each
                /// separate from CoolState itself.
                /// </summary>
                public static class FnTemperatureZoneCoolStateFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolStateSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// CoolTemperature and CoolTemperatureAux are two separate temperature functions
                /// for cooling, each with its own pair.
                /// </summary>
                public static class FnTemperatureZoneCoolTemperature
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneCoolTemperatureAux
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The Heat set starts here and matches the Cool set one to one. A change to a Cool
                /// class has a Heat counterpart that has to be edited as well.
                /// </summary>
                public static class FnTemperatureZoneHeatAnalog
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatAnalogFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatCustom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatStateFan
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatStateSp
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// HeatStatus differs from HeatState in the same way CoolStatus differs from
                /// CoolState: they are two classes with separate pairs.
                /// </summary>
                public static class FnTemperatureZoneHeatStatus
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatTemperature
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneHeatTemperatureAux
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// Humidity, like Co2 above, belongs to neither the Cool set nor the Heat set.
                /// </summary>
                public static class FnTemperatureZoneHumidity
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// SharedAnalog0 and SharedAnalog1 are two classes whose names differ only in the
                /// final digit. Each has its own pair.
                /// </summary>
                public static class FnTemperatureZoneSharedAnalog0
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneSharedAnalog1
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// The zone-wide state. It is separate from FnTemperatureZoneCoolState and
                /// FnTemperatureZoneHeatState.
                /// </summary>
                public static class FnTemperatureZoneState
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                /// <summary>
                /// Outdoor and room temperatures have separate classes. The zone's outdoor class is
                /// also apart from TemperatureSystem's outdoor class.
                /// </summary>
                public static class FnTemperatureZoneTemperatureOutdoor
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }

                public static class FnTemperatureZoneTemperatureRoom
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";
                }
            }
        }

        public static partial class Timer
        {
            public static partial class Delay
            {
                /// <summary>
                /// Timer nests three kinds, Delay, Interval and Recycle, and each has its own
                /// DefaultNames with a type-level pair plus Custom1, Main and State. Inside
                /// Function, the simple name Timer binds to this class, ahead of any Timer type
                /// brought in by a using directive.
                /// </summary>
                public static class DefaultNames
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    public static class FnTimerDelayCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    /// <summary>
                    /// The delay timer's main function pair, reached as
                    /// Function.Timer.Delay.DefaultNames.FnTimerDelayMain.
                    /// </summary>
                    public static class FnTimerDelayMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerDelayState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Interval
            {
                /// <summary>
                /// Interval has the same three function classes as Delay, with the prefix
                /// FnTimerInterval.
                /// </summary>
                public static class DefaultNames
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    public static class FnTimerIntervalCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerIntervalMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerIntervalState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }

            public static partial class Recycle
            {
                /// <summary>
                /// Recycle completes the three timer kinds with the same layout, using the prefix
                /// FnTimerRecycle.
                /// </summary>
                public static class DefaultNames
                {
                    public static readonly Key Description = "Description";
                    public static readonly Key Name = "Name";

                    public static class FnTimerRecycleCustom1
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerRecycleMain
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }

                    public static class FnTimerRecycleState
                    {
                        public static readonly Key Description = "Description";
                        public static readonly Key Name = "Name";
                    }
                }
            }
        }
    }

    public static partial class Location
    {
        /// <summary>
        /// A key type nested in Location and derived from BaseKey. Inside Location the simple name
        /// Key binds to this nested class, so every field below is a Location.Key.
        /// </summary>
        public class Key : BaseKey
        {
            /// <summary>
            /// Passes both arguments to the BaseKey constructor unchanged. oldResxKey defaults to
            /// null, so a key built with one argument carries no old resx key.
            /// </summary>
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

            /// <summary>
            /// Lets the fields below be written as string literals. The conversion always calls the
            /// one-argument constructor, so keys made this way never carry an old resx key; to give
            /// one, call the constructor directly. Each conversion creates a new Key, so two fields
            /// with the same text would still be two separate objects.
            /// </summary>
            public static implicit operator Key(string key) => new Key(key);
        }

        /// <summary>
        /// Location's keys are flat, one per kind of place, with no Description and Name pairs.
        /// They are listed in alphabetical order, and because no field reads another, their
        /// initialization order has no effect.
        /// </summary>
        public static readonly Key Bathroom = "Bathroom";
        public static readonly Key Box = "Box";
        public static readonly Key Building = "Building";
        public static readonly Key Cabinet = "Cabinet";
        public static readonly Key Corridor = "Corridor";
        public static readonly Key Default = "Default";
        /// <summary>
        /// EvChargingStation is one key for the whole term, not a nested class.
        /// </summary>
        public static readonly Key EvChargingStation = "EvChargingStation";
        public static readonly Key Flat = "Flat";
        public static readonly Key Floor = "Floor";
        public static readonly Key House = "House";
        public static readonly Key Kitchen = "Kitchen";
        /// <summary>
        /// Livingroom is written as one word, while MeetingRoom has a capital R. Code must use each
        /// name exactly as declared.
        /// </summary>
        public static readonly Key Livingroom = "Livingroom";
        public static readonly Key MeetingRoom = "MeetingRoom";
        public static readonly Key Office = "Office";
        public static readonly Key Room = "Room";
    }

    public static partial class Module
    {
        public static partial class Status
        {
            /// <summary>
            /// Module.Status holds flat status keys for a module. The Lora and McgBitErr classes
            /// below group the more detailed flags under their own paths.
            /// </summary>
            public static readonly Key BatteryErr = "BatteryErr";
            public static readonly Key ConfigErr = "ConfigErr";
            public static readonly Key LowVoltage = "LowVoltage";
            /// <summary>
            /// NotConnected is a module-level status. It is separate from the meter flag
            /// MeterNotConected under Lora.Flag.
            /// </summary>
            public static readonly Key NotConnected = "NotConnected";
            public static readonly Key NotSinked = "NotSinked";
            public static readonly Key Programming = "Programming";
            /// <summary>
            /// SomeErr and SomeModuleErr are distinct keys, and each can carry its own text.
            /// </summary>
            public static readonly Key SomeErr = "SomeErr";
            public static readonly Key SomeModuleErr = "SomeModuleErr";

            /// <summary>
            /// Lora holds no keys itself, only the nested Flag class, so a path reads like
            /// Module.Status.Lora.Flag.Joining.
            /// </summary>
            public static class Lora
            {
                /// <summary>
                /// Nine LoRa flag keys fall into three groups: joining (Joining, JoinErr), data
                /// (DataReceiving, DataTimeout, PayloadErr) and meter (MeterAutoscan, MeterErrConf,
                /// MeterErrType, MeterNotConected).
                /// </summary>
                public static class Flag
                {
                    public static readonly Key DataReceiving = "DataReceiving";
                    public static readonly Key DataTimeout = "DataTimeout";
                    /// <summary>
                    /// JoinErr and Joining are separate keys for the failed case and the
                    /// in-progress case of joining.
                    /// </summary>
                    public static readonly Key JoinErr = "JoinErr";
                    public static readonly Key Joining = "Joining";
                    /// <summary>
                    /// The four meter flags start here. Each is an independent key, not a member of
                    /// a nested class.
                    /// </summary>
                    public static readonly Key MeterAutoscan = "MeterAutoscan";
                    public static readonly Key MeterErrConf = "MeterErrConf";
                    public static readonly Key MeterErrType = "MeterErrType";
                    public static readonly Key MeterNotConected = "MeterNotConected";
                    public static readonly Key PayloadErr = "PayloadErr";
                }
            }

            /// <summary>
            /// McgBitErr holds the flag keys first (DupOverloadErr through PulldownErr), then the
            /// short label and the tooltip keys. Every flag from DupOverloadErr to Hw has a
            /// matching key named with the suffix Tooltip.
            /// </summary>
            public static class McgBitErr
            {
                /// <summary>
                /// DupOverloadErr and DupOverloadWarning are separate flags. Each one gets two
                /// tooltip keys further down.
                /// </summary>
                public static readonly Key DupOverloadErr = "DupOverloadErr";
                public static readonly Key DupOverloadWarning = "DupOverloadWarning";
                public static readonly Key DupShort = "DupShort";
                public static readonly Key DupVolt = "DupVolt";
                /// <summary>
                /// Hw is a flag key like the others. Its tooltip counterpart is HwTooltip at the
                /// end of the class.
                /// </summary>
                public static readonly Key Hw = "Hw";
                public static readonly Key ModuleInverted = "ModuleInverted";
                public static readonly Key PosToPowShort = "PosToPowShort";
                /// <summary>
                /// PulldownErr is the flag's key. PulldownErrShort, just below, is a separate key
                /// for the shorter label, and PulldownErrTooltip is a third.
                /// </summary>
                public static readonly Key PulldownErr = "PulldownErr";
                // The flag labels and tooltips of the smart sub-master status panel.
                public static readonly Key PulldownErrShort = "PulldownErrShort";
                /// <summary>
                /// DupShortTooltip and DupVoltTooltip each have a single variant. Only the
                /// DupOverload flags are split into 2w and 3w forms.
                /// </summary>
                public static readonly Key DupShortTooltip = "DupShortTooltip";
                public static readonly Key DupVoltTooltip = "DupVoltTooltip";
                /// <summary>
                /// Each DupOverload flag has two tooltip keys, suffixed 2w and 3w, which makes four
                /// keys in all. Nothing in this class chooses between the variants, so the caller
                /// has to name the one it wants.
                /// </summary>
                public static readonly Key DupOverloadErrTooltip2w = "DupOverloadErrTooltip2w";
                public static readonly Key DupOverloadErrTooltip3w = "DupOverloadErrTooltip3w";
                public static readonly Key DupOverloadWarningTooltip2w = "DupOverloadWarningTooltip2w";
                public static readonly Key DupOverloadWarningTooltip3w = "DupOverloadWarningTooltip3w";
                public static readonly Key PulldownErrTooltip = "PulldownErrTooltip";
                public static readonly Key ModuleInvertedTooltip = "ModuleInvertedTooltip";
                public static readonly Key PosToPowShortTooltip = "PosToPowShortTooltip";
                /// <summary>
                /// HwTooltip pairs with the Hw flag and is the last key of McgBitErr.
                /// </summary>
                public static readonly Key HwTooltip = "HwTooltip";
            }
        }
    }
}
