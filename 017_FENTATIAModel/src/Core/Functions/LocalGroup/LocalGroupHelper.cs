/*
 * Builds signal filters for local groups and turns a matched signal into a link object. Each
 * GetFilter method creates a LocalGroupSignals with a maximum count and registers modality names,
 * either one exact name or every name in the ObjectTypeManager modality list that begins with a
 * prefix, each tagged with an OptionFamilies value. Order matters: the first entry for a modality
 * is kept and later ones are skipped, and each entry's priority is its position in the call
 * sequence. GetLink then looks up a signal's modality in a filter and chooses the BaseLink
 * subclass from that entry's family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using System.Collections;
using AlarmType = FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType;


namespace FENTATIA.Model.Core.Functions.LocalGroup
{
    public static class LocalGroupHelper
    {

       
         public static LocalGroupSignals GetFilterOutputs()
        {
            // The 50 is stored as SignalNumberMax; LocalGroupSignals itself does not check it when
            // rows are added.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);



            // OutDigital is added as an exact name, and the four prefixes add the longer digital
            // output modalities; all are Signal_DigitalOutput, so GetLink builds a LinkOutput for
            // any of them.
            signalModalityWithPriority.AddSpecific("OutDigital", OptionFamilies.Signal_DigitalOutput);
            signalModalityWithPriority.AddFamily("OutDigitalRele", OptionFamilies.Signal_DigitalOutput);
            signalModalityWithPriority.AddFamily("OutDigitalLed", OptionFamilies.Signal_DigitalOutput);
            signalModalityWithPriority.AddFamily("OutDigitalBuzzer", OptionFamilies.Signal_DigitalOutput);
            signalModalityWithPriority.AddFamily("OutDigitalSiren", OptionFamilies.Signal_DigitalOutput);

            return signalModalityWithPriority;
        }

         public static LocalGroupSignals GetFilterCommandSignals(bool tempZone = false)
        {
            // A modality named InDigitalPushButton matches both the InDigitalPushButton and the
            // InDigital prefixes; because the push button prefix is registered first, it keeps
            // Signal_Push and GetLink gives it a LinkPush, while the later InDigital call skips
            // it.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);

            signalModalityWithPriority.AddFamily("InDigitalPushButton", OptionFamilies.Signal_Push);
            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_Switch);
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Signal_Switch);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_Switch);
            // Only the exact FxState name is taken here, so longer modalities that begin with
            // FxState are not part of this filter.
            signalModalityWithPriority.AddSpecific("FxState", OptionFamilies.Signal_State);
            // With tempZone true, analog inputs are tagged Signal_ValueTemperatureZone and GetLink
            // builds LinkValueTemperatureZone; otherwise they are Signal_Value and become
            // LinkValue.
            if (tempZone)
            {
                signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_ValueTemperatureZone);
                signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_ValueTemperatureZone);
            }
            else
            {
                signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_Value);
                signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_Value);
            }

            return signalModalityWithPriority;
        }
         public static LocalGroupSignals GetFilterFeedbackSignals()
        {
            // Every entry is Signal_Feedback, so GetLink returns LinkFeedback for all of them;
            // OutDigital is an exact name here, and the longer output names come only from the
            // four prefixes.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("OutDigitalLed", OptionFamilies.Signal_Feedback);
            signalModalityWithPriority.AddFamily("OutDigitalRele", OptionFamilies.Signal_Feedback);
            signalModalityWithPriority.AddFamily("OutDigitalBuzzer", OptionFamilies.Signal_Feedback);
            signalModalityWithPriority.AddFamily("OutDigitalSiren", OptionFamilies.Signal_Feedback);
            signalModalityWithPriority.AddSpecific("OutDigital", OptionFamilies.Signal_Feedback);

            return signalModalityWithPriority;
        }
         public static LocalGroupSignals GetFilterDctDigitalOutputs()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            // Only the exact OutDigitalDct name is registered, mapped to Signal_DigitalOutput and
            // therefore LinkOutput.
            signalModalityWithPriority.AddSpecific("OutDigitalDct", OptionFamilies.Signal_DigitalOutput);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterIntruderZoneSignals()
        {
            // Rows tagged Undefined have no case in GetLink's switch, so GetLink returns null for
            // signals matched by this filter and by the other filters that use Undefined.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxAnalogIntruderZone", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
         public static LocalGroupSignals GetFilterStressLightSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxStateSmartLight", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
        /// <summary>
        /// Digital alarm inputs are Signal_AlarmDigital (LinkAlarmDigital) and analog ones
        /// Signal_AlarmAnalog (LinkAlarmAnalog). The InDigital prefix also matches the longer
        /// InDigital names with the same family, so the alarm type mostly changes which names come
        /// first and get lower priority numbers. An AlarmType with no case leaves the filter empty,
        /// and GetLink then returns null for every signal.
        /// </summary>
        public static LocalGroupSignals GetFilterAlarmSignals(AlarmType typ)
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            switch (typ)
            {
                case AlarmType.IntruderAlarm:

                    signalModalityWithPriority.AddFamily("InDigitalPir", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalAlarmPir", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalAlarmWater", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalAlarmSmoke", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_AlarmAnalog);
                    signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_AlarmAnalog);
                    break;
                case AlarmType.TemperatureAlarm:

                    // For temperature alarms the analog prefixes are registered before the digital
                    // ones, which reverses the priority order used by the other alarm types.
                    signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_AlarmAnalog);
                    signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_AlarmAnalog);
                    signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_AlarmDigital);
                    break;
                case AlarmType.SmokeAlarm:

                    signalModalityWithPriority.AddFamily("InDigitalAlarmSmoke", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_AlarmAnalog);
                    signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_AlarmAnalog);
                    break;
                case AlarmType.WaterAlarm:

                    signalModalityWithPriority.AddFamily("InDigitalAlarmWater", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_AlarmDigital);
                    signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Signal_AlarmAnalog);
                    signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Signal_AlarmAnalog);
                    break;

            }
            return signalModalityWithPriority;
        }
        /// <summary>
        /// InAnalogTemperature is registered before the wider InAnalog prefix, so temperature
        /// modalities receive the lowest priority numbers; the InAnalog call skips them when it
        /// reaches them.
        /// </summary>
        public static LocalGroupSignals GetFilterTemperatureSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalogTemperature", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterSirenGroups()
        {
            // The siren modalities stay Undefined, while switches and FxDigital are
            // Signal_Inverted_Small; GetLink has no case for either family, so it returns null for
            // every row of this filter.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxDigitalSirenAlarm", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigitalSirenIntruderZone", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigitalSirenIntruderMain", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_Inverted_Small);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_Inverted_Small);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterComparatorInputs()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterComparatorSignals()
        {
            // Built with a maximum of 1 rather than the 50 used by most filters, and limited to
            // the exact FxAnalogStateComparator name.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(1);
            signalModalityWithPriority.AddSpecific("FxAnalogStateComparator", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterCounterInputs()
        {
            // Also built with a maximum of 1, unlike GetFilterComparatorInputs, which registers
            // the same two prefixes with a maximum of 50.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(1);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterAnalogInput()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterSmartOutput()
        {
            // Only these two exact names are registered; other modalities beginning with OutAnalog
            // are not included.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("OutAnalog10V", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("OutAnalogDisplay", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterOutputDct()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("OutAnalogDct", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterOutputMultistateDct()
        {
            // Same as GetFilterOutputDct with the exact OutAnalogEnum name added.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("OutAnalogDct", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("OutAnalogEnum", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }



         public static LocalGroupSignals GetFilterDayLightSignals()
        {
            // The two exact names come first and take priorities 1 and 2. InAnalogLux also begins
            // with InAnalog and FxAnalogCounter with FxAnalog, so if the modality list contains
            // them, the later AddFamily calls skip them but still advance the counter, leaving
            // gaps in the priorities.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("InAnalogLux", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("FxAnalogCounter", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterPowerSupply()
        {
            // All entries are Signal_Inverted_Small, which GetLink has no case for; OutDigital is
            // exact, so only the relay and LED prefixes bring in the longer output names.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);

            signalModalityWithPriority.AddFamily("OutDigitalRele", OptionFamilies.Signal_Inverted_Small);
            signalModalityWithPriority.AddFamily("OutDigitalLed", OptionFamilies.Signal_Inverted_Small);
            signalModalityWithPriority.AddSpecific("OutDigital", OptionFamilies.Signal_Inverted_Small);
            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterPresence()
        {
            // Every entry is Signal_AlarmInputDigital, which GetLink does not handle. InDigital
            // and InDigitalPushButton are exact names here, so other modalities that begin with
            // InDigital enter only through the Pir, AlarmPir and Switch prefixes.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InDigitalPir", OptionFamilies.Signal_AlarmInputDigital);
            signalModalityWithPriority.AddFamily("InDigitalAlarmPir", OptionFamilies.Signal_AlarmInputDigital);
            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Signal_AlarmInputDigital);
            signalModalityWithPriority.AddSpecific("InDigital", OptionFamilies.Signal_AlarmInputDigital);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Signal_AlarmInputDigital);
            signalModalityWithPriority.AddSpecific("InDigitalPushButton", OptionFamilies.Signal_AlarmInputDigital);
            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterOutdoorLight()
        {
            // Registers the same names, families and order as GetFilterDayLightSignals.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("InAnalogLux", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("FxAnalogCounter", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterAutomationt()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterCorridorLight()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterGlassDimmer()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            // Every modality beginning with InDigital is included, since the prefix also covers
            // the longer digital input names.
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterCounters()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalogCounter", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterDigitalAndAnalogInputs()
        {
            // Registers the same four prefixes as GetFilterAnalogInputs but puts digital before
            // analog, so only the priorities differ between the two filters.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);

            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterAnalogInputs()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterSmartLight()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxStateSmartLight", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }



        public static LocalGroupSignals GetFilterCorridorSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxDigitalMainSmartLight", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterTemperatureZone()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("FxStateTemperatureZone", OptionFamilies.Undefined);
            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterUmiditySignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalogUmidity", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterCo2Signals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalogCo2", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterWindSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("InAnalogWind", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterDigitalSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);

            signalModalityWithPriority.AddFamily("InDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterEmergencySignals()
        {
            // Built with a maximum of 1; the prefixes cover switches, push buttons and FxDigital
            // functions, all Undefined.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(1);

            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigitalPushButton", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterMotorSignals()
        {
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddFamily("OutMotor", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterNone()
        {
            // Empty filter: GetLink finds no row and returns null for any signal.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);


            return signalModalityWithPriority;
        }
        public static LocalGroupSignals GetFilterFunctions()
        {
            // Exact names only, so this filter holds at most these three rows.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);
            signalModalityWithPriority.AddSpecific("FxState", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("FxStateTemperatureZone", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("FxAnalogStateComparator", OptionFamilies.Undefined);

            return signalModalityWithPriority;
        }

        public static LocalGroupSignals GetFilterTriggers()
        {
            // InAnalogEnum is added as Trigger_State before the InAnalog prefix, so it keeps
            // Trigger_State although it also begins with InAnalog, and the other analog inputs
            // become Trigger_Value. InDigital is exact, so apart from that name only push button
            // and switch modalities come in, as Trigger_Push and Trigger_Switch.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);


            // The FxState prefix covers every function state modality beginning with FxState, all
            // as Trigger_State.
            signalModalityWithPriority.AddFamily("FxState", OptionFamilies.Trigger_State);
            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Trigger_Switch);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Trigger_Value);

            signalModalityWithPriority.AddSpecific("InDigital", OptionFamilies.Trigger_Switch);
            signalModalityWithPriority.AddFamily("InDigitalPushButton", OptionFamilies.Trigger_Push);
            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Trigger_Switch);
            signalModalityWithPriority.AddSpecific("InAnalogEnum", OptionFamilies.Trigger_State);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Trigger_Value);


            return signalModalityWithPriority;
        }


        public static LocalGroupSignals GetFilterMessage()
        {
            // Registers the same modalities as GetFilterTriggers in a different order, but all as
            // Undefined, so GetLink returns null for them.
            LocalGroupSignals signalModalityWithPriority = new LocalGroupSignals(50);

            signalModalityWithPriority.AddFamily("FxDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("FxAnalog", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("InDigital", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigitalPushButton", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InDigitalSwitch", OptionFamilies.Undefined);
            signalModalityWithPriority.AddSpecific("InAnalogEnum", OptionFamilies.Undefined);
            signalModalityWithPriority.AddFamily("InAnalog", OptionFamilies.Undefined);


            return signalModalityWithPriority;
        }


        /// <summary>
        /// Returns null when either argument is null, when the signal's modality has no row in the
        /// filter, or when the row's family has no case in the switch; otherwise it returns a new
        /// link of the subclass chosen by that family.
        /// </summary>
        public static BaseLink GetLink(LocalGroupSignals signalGroup, ISignal iSig)
        {
            if (signalGroup == null || iSig == null)
                return null;

            BaseLink newLink = null;

            // FirstOrDefault over the dictionary yields a default KeyValuePair with a null Value
            // when nothing matches, which is why the next check tests device.Value. A row's
            // Modality is always the same string as its key, because AddSpecific stores it in
            // both.
            var device = signalGroup.IncludedSignalMode.FirstOrDefault(o => o.Value.Modality == iSig.GetSignalModality());
            if (device.Value == null)
                return null;

            // Families not listed below, such as Undefined, Signal_Inverted_Small and
            // Signal_AlarmInputDigital, leave newLink null.
            switch (device.Value.Familty)
            {
                //INPUTS
                case OptionFamilies.Signal_Push:
                    newLink = new LinkPush();
                    break;
                case OptionFamilies.Signal_Switch:
                    newLink = new LinkSwitch();
                    break;
                case OptionFamilies.Signal_State:
                    newLink = new LinkState();
                    break;
                case OptionFamilies.Signal_Value:
                    newLink = new LinkValue();
                    break;

                case OptionFamilies.Signal_ValueTemperatureZone:
                    newLink = new LinkValueTemperatureZone();
                    break;

                case OptionFamilies.Signal_Feedback:
                    newLink = new LinkFeedback();
                    break;

                //OUTPUTS
                case OptionFamilies.Signal_DigitalOutput:
                    newLink = new LinkOutput();
                    break;

                case OptionFamilies.Signal_AlarmDigital:
                    newLink = new LinkAlarmDigital();
                    break;
                case OptionFamilies.Signal_AlarmAnalog:
                    newLink = new LinkAlarmAnalog();
                    break;

                //Triggers
                case OptionFamilies.Trigger_Push:
                    newLink = new LinkTriggerPush();
                    break;
                case OptionFamilies.Trigger_State:
                    newLink = new LinkTriggerState();
                    break;
                case OptionFamilies.Trigger_Switch:
                    newLink = new LinkTriggerSwitch();
                    break;
                case OptionFamilies.Trigger_Value:
                    // A value trigger becomes a state trigger when the signal has any state
                    // labels: an analog input with labelled states gets LinkTriggerState, and one
                    // without gets LinkTriggerValue.
                    if (iSig.PropName.StateLabel.States.Any())
                        newLink = new LinkTriggerState();
                    else
                        newLink = new LinkTriggerValue();



                               break;
            }

            return newLink;
        }
    }


    /// <summary>
    /// One registered modality: its name, the family GetLink uses to choose a link type, and the
    /// priority, which is the owning filter's call counter at the moment it was added.
    /// </summary>
    public class LocalGroupRow
    {
        public LocalGroupRow(string sm, OptionFamilies of, int p)
        {
            Modality = sm;
            Familty = of;
            Priority = p;
        }
        public string Modality { get; set; }
        public OptionFamilies Familty { get; set; }
        public int Priority { get; set; }
    }

    /// <summary>
    /// Holds a filter's rows keyed by modality name, together with count bounds; the minimum
    /// defaults to 0 and neither bound is checked anywhere in this class.
    /// </summary>
    public class LocalGroupSignals
    {
        public LocalGroupSignals(int signalNumberMax, int signalNumberMin = 0)
        {
            SignalNumberMax = signalNumberMax;
            SignalNumberMin = signalNumberMin;
            IncludedSignalMode = new Dictionary<string, LocalGroupRow>();
            _index = 0;
        }

        public int SignalNumberMin { get; set; }

        public int SignalNumberMax { get; set; }

        public IDictionary<string, LocalGroupRow> IncludedSignalMode { get; set; }

        /// <summary>
        /// Returns 0 for every key; the argument is not read and the stored row priorities are not
        /// consulted.
        /// </summary>
        public int GetPriority(string key)
        {
            int res = 0;


            return res;
        }

        /// <summary>
        /// Counts every AddSpecific call, including calls skipped as duplicates, so priorities
        /// follow call order and can have gaps. Example: AddSpecific(A), AddSpecific(A),
        /// AddSpecific(B) stores A with priority 1 and B with priority 3.
        /// </summary>
        int _index;
        /// <summary>
        /// The first registration wins: a later call with the same name leaves the existing family
        /// and priority unchanged.
        /// </summary>
        public void AddSpecific(string sm, OptionFamilies of)
        {
            _index++;

            if (!IncludedSignalMode.ContainsKey(sm))
            {
                IncludedSignalMode.Add(sm, new LocalGroupRow(sm, of, _index));
            }
        }

        /// <summary>
        /// Adds, in list order, every modality from the global list whose name starts with sm, so a
        /// prefix such as InDigital also takes InDigitalSwitch and any other longer name. Names
        /// already present keep their earlier family, and a prefix with no match adds nothing.
        /// </summary>
        public void AddFamily(string sm, OptionFamilies optionFamily)
        {
            foreach (var item in ObjectTypeManager.Instance.GetModalityList())
            {
                if (item.StartsWith(sm))
                {
                    AddSpecific(item, optionFamily);
                }

            }
        }

        /// <summary>
        /// Removes the row whose Modality equals sm; _index is not reset, so a row added again
        /// later gets a new, higher priority.
        /// </summary>
        public void RemoveSpecific(string sm)
        {
            // Matches are copied to a list before the dictionary is modified; the null check
            // never fails.
            var rr = IncludedSignalMode.Where(o => o.Value.Modality == sm).ToList();
            if (rr != null)
                foreach (var item in rr)
                    IncludedSignalMode.Remove(item);
        }

        /// <summary>
        /// Removes every row whose name both starts with sm and appears in the modality list; a row
        /// added by AddSpecific under a name that is not in that list stays in place.
        /// </summary>
        public void Removefamily(string sm)
        {
            foreach (var item in ObjectTypeManager.Instance.GetModalityList())
            {
                if (item.StartsWith(sm))
                {
                    RemoveSpecific(item);
                }
            }
        }
    }
}
