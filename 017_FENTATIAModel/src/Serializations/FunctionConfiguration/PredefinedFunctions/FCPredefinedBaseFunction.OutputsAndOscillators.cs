/*
 * Helpers that turn configured function items into entries for the serialized function
 * configuration. Rollerblind and window motor outputs become channel output entries on an existing
 * FCFunction. Alarm group and alarm zone outputs each get a separate multi-pulse FCFunction under
 * a new id. That function is linked to the alarm function's UId and holds one oscillator per alarm
 * state. The same id is passed to Manage_OutputsSignalsForOscillatorFunctions before the function
 * is added to Configuration. The remaining members read signal options or format values into the
 * strings the configuration uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FnBase = FENTATIA.Model.PredefinedFunctions.FnBase;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal abstract partial class FCPredefinedBaseFunction<T> : IFCPredefined
    {
        #region Methods

        /// <summary>
        /// Consumed signals are scanned in order, and the loop stops at the first one whose
        /// provider has one of the three listed part numbers. The result is then true if that
        /// provider's Revision.Current is at least 4, else false. Signals that are not a Signal, or
        /// whose provider has another part number, are skipped. With no matching signal, including
        /// an empty list, the result stays true.
        /// </summary>
        protected bool CheckIfFxRevOfMotorIs4(FunctionItemSignalRollerblindControlledOutput functionItemSignal)
        {
            var result = true;
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
                if (CurrentInstallation[consumedSignal.SignalId] is Signal sig)
                {
                    if (sig.Provider.PartNumber == "SH2ROAC224" ||
                        sig.Provider.PartNumber == "SH2RODC224" ||
                        sig.Provider.PartNumber == "SHDRODC230")
                    {
                        if (sig.Provider.Revision.Current >= 4)
                            break;
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }

            return result;
        }

        /// <summary>
        /// Only the first consumed signal is looked at, and entries are added only when its
        /// provider module IsActive. Each related signal in Out_Real_Digital_Motor_Rotation mode
        /// adds an engine_direction entry at ArrayIndex 0. Each one in Out_Real_Digital_Motor mode
        /// adds an engine_enable entry at ArrayIndex 1. Related signals in other modes add nothing.
        /// If several related signals share a mode, each adds its own entry.
        /// </summary>
        protected void ManageOutputMotorForRollerblindAndWindowFunction(FCFunction fun, FunctionItemSignalRollerblindControlledOutput functionItemSignal)
        {
            var consumedSignals = functionItemSignal.ConsumedSignals();
            if (consumedSignals.Count > 0)
            {
                var signal = CurrentInstallation[consumedSignals[0].SignalId] as Signal;
                if (signal != null)
                {
                    var mod = signal.Provider as Module;
                    if (mod.IsActive)
                        foreach (var rs in signal.RelatedSignals)
                        {
                            if (rs.CurrentWorkMode == SignalModalities.Out_Real_Digital_Motor_Rotation)
                            {
                                var dyno = new FCDimmerChannelOutputFunction();
                                dyno.ArrayIndex = 0;
                                dyno.Channel = rs.GetCompiledChannel();
                                dyno.OutputType = FunctionConfigurationTagsContent.engine_direction;
                                // The subnet comes from the providing module, so the direction and
                                // enable entries share the same network.
                                dyno.Subnet = SerializationSupport.GetNetworkForSerialization(mod);
                                fun.FCOutputFunctions.Add(dyno);
                            }
                            else if (rs.CurrentWorkMode == SignalModalities.Out_Real_Digital_Motor)
                            {
                                var dyno = new FCDimmerChannelOutputFunction();
                                dyno.ArrayIndex = 1;
                                dyno.Channel = rs.GetCompiledChannel();
                                dyno.OutputType = FunctionConfigurationTagsContent.engine_enable;
                                dyno.Subnet = SerializationSupport.GetNetworkForSerialization(mod);
                                fun.FCOutputFunctions.Add(dyno);
                            }

                        }
                }
            }
        }

        /// <summary>
        /// The id from UniqueIdentifierHelper is both the new function's id and the key handed to
        /// Manage_OutputsSignalsForOscillatorFunctions. Because of this, the output signals refer
        /// to this multi-pulse function rather than to currentFunction.
        /// </summary>
        protected void ManageMultipleOscillatorForAlarmGroupOutputs(FnBase currentFunction, FunctionItemSignal functionItemSignal, FunctionItemAlarmOutputOptions functionItemAlarmOutputOptions)
        {
            var input = UniqueIdentifierHelper.GetInstance().GetNewId();

            var fun = new FCFunction(input);
            fun.DisplayName = currentFunction.RawFunction.Name;
            fun.DebugName = currentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.multi_pulse_function;
            fun.PartNumber = fun.PartNumberDisplay = "FN__MuliPulseFunction001";

            // The input link to the raw function's UId makes the alarm function drive this
            // multi-pulse function. The raw function's IsActive flag is passed along with it.
            var fil = new FCInputLink(currentFunction.RawFunction.UId);
            fun.Add(fil, currentFunction.RawFunction.IsActive, false);

            //multi pulse
            //Multi pulse properties
            var multiPulseProp = new FCPropertyFunction();
            multiPulseProp.DimmerConnectedModule = null;

            // Nine oscillators are added with SignalState 0 to 8, in this order: deactivated
            // without movement, deactivated with movement, arming, all armed, armed, warning,
            // pre-alarm, alarm, acknowledge. Each takes its on and off times from the matching
            // option pair through ManageOScillatorTimers.
            var multiPulseOsc1 = new FCOscillationType();
            multiPulseOsc1.SignalState = 0;
            ManageOScillatorTimers(multiPulseOsc1, functionItemAlarmOutputOptions.DeactivatedWithoutMovementOn, functionItemAlarmOutputOptions.DeactivatedWithoutMovementOff);
            multiPulseProp.add(multiPulseOsc1);

            var multiPulseOsc2 = new FCOscillationType();
            multiPulseOsc2.SignalState = 1;
            ManageOScillatorTimers(multiPulseOsc2, functionItemAlarmOutputOptions.DeactivatedWithMovementOn, functionItemAlarmOutputOptions.DeactivatedWithMovementOff);
            multiPulseProp.add(multiPulseOsc2);

            var multiPulseOsc3 = new FCOscillationType();
            multiPulseOsc3.SignalState = 2;
            ManageOScillatorTimers(multiPulseOsc3, functionItemAlarmOutputOptions.ArmingOn, functionItemAlarmOutputOptions.ArmingOff);
            multiPulseProp.add(multiPulseOsc3);

            var multiPulseOsc4 = new FCOscillationType();
            multiPulseOsc4.SignalState = 3;
            ManageOScillatorTimers(multiPulseOsc4, functionItemAlarmOutputOptions.AllArmedOn, functionItemAlarmOutputOptions.AllArmedOff);
            multiPulseProp.add(multiPulseOsc4);

            var multiPulseOsc5 = new FCOscillationType();
            multiPulseOsc5.SignalState = 4;
            ManageOScillatorTimers(multiPulseOsc5, functionItemAlarmOutputOptions.ArmedOn, functionItemAlarmOutputOptions.ArmedOff);
            multiPulseProp.add(multiPulseOsc5);

            var multiPulseOsc6 = new FCOscillationType();
            multiPulseOsc6.SignalState = 5;
            ManageOScillatorTimers(multiPulseOsc6, functionItemAlarmOutputOptions.WarningOn, functionItemAlarmOutputOptions.WarningOff);
            multiPulseProp.add(multiPulseOsc6);

            var multiPulseOsc7 = new FCOscillationType();
            multiPulseOsc7.SignalState = 6;
            ManageOScillatorTimers(multiPulseOsc7, functionItemAlarmOutputOptions.PreAlarmOn, functionItemAlarmOutputOptions.PreAlarmOff);
            multiPulseProp.add(multiPulseOsc7);

            var multiPulseOsc8 = new FCOscillationType();
            multiPulseOsc8.SignalState = 7;
            ManageOScillatorTimers(multiPulseOsc8, functionItemAlarmOutputOptions.AlarmOn, functionItemAlarmOutputOptions.AlarmOff);
            multiPulseProp.add(multiPulseOsc8);

            var multiPulseOsc9 = new FCOscillationType();
            multiPulseOsc9.SignalState = 8;
            ManageOScillatorTimers(multiPulseOsc9, functionItemAlarmOutputOptions.AckOn, functionItemAlarmOutputOptions.AckOff);
            multiPulseProp.add(multiPulseOsc9);

            fun.FCProperties = multiPulseProp;

            // The wind, lux and output-function collections are set to null. Outputs reach this
            // function only through the signal handling below, which uses the same id.
            fun.FCWindIntervals = null;
            fun.FCLuxIntervals = fun.FCOutputFunctions = null;

            //End multipulse

            Manage_OutputsSignalsForOscillatorFunctions(functionItemSignal, input);

            // The function is added to Configuration only after its output signals have been
            // processed.
            Configuration.Add(fun);
        }

        /// <summary>
        /// Built the same way as the alarm group version, but with eight oscillators, SignalState 0
        /// to 7. There is no all-armed or acknowledge state. States 5 and 6 both take their times
        /// from PreAlarmOn and PreAlarmOff.
        /// </summary>
        protected void ManageMultipleOscillatorForAlarmZoneOutputs(FnBase currentFunction, FunctionItemSignal functionItemSignal, FunctionItemAlarmOutputOptions functionItemAlarmOutputOptions)
        {
            var input = UniqueIdentifierHelper.GetInstance().GetNewId();

            var fun = new FCFunction(input);
            fun.DisplayName = currentFunction.RawFunction.Name;
            fun.DebugName = currentFunction.RawFunction.GetDebugName();
            fun.ObjectFamily = FunctionConfigurationTagsContent.multi_pulse_function;
            fun.PartNumber = fun.PartNumberDisplay = "FN__MuliPulseFunction001";

            var fil = new FCInputLink(currentFunction.RawFunction.UId);
            fun.Add(fil, currentFunction.RawFunction.IsActive, false);

            //multi pulse
            //Multi pulse properties
            var multiPulseProp = new FCPropertyFunction();
            multiPulseProp.DimmerConnectedModule = null;

            var multiPulseOsc1 = new FCOscillationType();
            multiPulseOsc1.SignalState = 0;
            ManageOScillatorTimers(multiPulseOsc1, functionItemAlarmOutputOptions.DeactivatedWithoutMovementOn, functionItemAlarmOutputOptions.DeactivatedWithoutMovementOff);
            multiPulseProp.add(multiPulseOsc1);

            var multiPulseOsc2 = new FCOscillationType();
            multiPulseOsc2.SignalState = 1;
            ManageOScillatorTimers(multiPulseOsc2, functionItemAlarmOutputOptions.DeactivatedWithMovementOn, functionItemAlarmOutputOptions.DeactivatedWithMovementOff);
            multiPulseProp.add(multiPulseOsc2);

            var multiPulseOsc3 = new FCOscillationType();
            multiPulseOsc3.SignalState = 2;
            ManageOScillatorTimers(multiPulseOsc3, functionItemAlarmOutputOptions.ArmingOn, functionItemAlarmOutputOptions.ArmingOff);
            multiPulseProp.add(multiPulseOsc3);

            var multiPulseOsc4 = new FCOscillationType();
            multiPulseOsc4.SignalState = 3;
            ManageOScillatorTimers(multiPulseOsc4, functionItemAlarmOutputOptions.WarningOn, functionItemAlarmOutputOptions.WarningOff);
            multiPulseProp.add(multiPulseOsc4);

            var multiPulseOsc5 = new FCOscillationType();
            multiPulseOsc5.SignalState = 4;
            ManageOScillatorTimers(multiPulseOsc5, functionItemAlarmOutputOptions.ArmedOn, functionItemAlarmOutputOptions.ArmedOff);
            multiPulseProp.add(multiPulseOsc5);

            var multiPulseOsc7 = new FCOscillationType();
            multiPulseOsc7.SignalState = 5;
            ManageOScillatorTimers(multiPulseOsc7, functionItemAlarmOutputOptions.PreAlarmOn, functionItemAlarmOutputOptions.PreAlarmOff);
            multiPulseProp.add(multiPulseOsc7);

            var multiPulseOsc8 = new FCOscillationType();
            multiPulseOsc8.SignalState = 6;
            ManageOScillatorTimers(multiPulseOsc8, functionItemAlarmOutputOptions.PreAlarmOn, functionItemAlarmOutputOptions.PreAlarmOff);
            multiPulseProp.add(multiPulseOsc8);

            var multiPulseOsc9 = new FCOscillationType();
            multiPulseOsc9.SignalState = 7;
            ManageOScillatorTimers(multiPulseOsc9, functionItemAlarmOutputOptions.AlarmOn, functionItemAlarmOutputOptions.AlarmOff);
            multiPulseProp.add(multiPulseOsc9);

            fun.FCProperties = multiPulseProp;

            fun.FCWindIntervals = null;
            fun.FCLuxIntervals = fun.FCOutputFunctions = null;

            //End multipulse

            Manage_OutputsSignalsForOscillatorFunctions(functionItemSignal, input);

            Configuration.Add(fun);
        }

        /// <summary>
        /// The checks run in order, so an on value of 16 wins over everything else. On 16 with off
        /// 16 gives TOn 16 and TOff 0. On 3 with off 16 gives TOn 0 and TOff 16. On 0 with off 0
        /// gives TOn 0 and TOff 10. Any other pair is copied as is, for example 5 and 2 give TOn 5
        /// and TOff 2.
        /// </summary>
        private void ManageOScillatorTimers(FCOscillationType oscType, OptionSingleValued<int> curvalOn, OptionSingleValued<int> curValOff)
        {
            if (curvalOn.CurrentValue == 16)
            {
                oscType.TOn = curvalOn.CurrentValue;
                oscType.TOff = 0;
            }
            else
            {
                if(curValOff.CurrentValue == 16)
                {
                    oscType.TOn = 0;
                    oscType.TOff = curValOff.CurrentValue;
                }
                else
                {
                    if(curValOff.CurrentValue == 0 && curvalOn.CurrentValue == 0)
                    {
                        oscType.TOn = 0;
                        oscType.TOff = 10;
                    }
                    else
                    {
                        oscType.TOn = curvalOn.CurrentValue;
                        oscType.TOff = curValOff.CurrentValue;
                    }
                }
            }
        }

        /// <summary>
        /// The result starts as dimmer and changes only when the first consumed signal's provider
        /// is a Module with one of the listed part numbers. The first two part numbers give ballast
        /// and the third gives the other listed tag. With no consumed signals, or a provider that
        /// is not a Module, dimmer is returned. Every path returns a value, never null.
        /// </summary>
        protected FunctionConfigurationTagsContent? GetReferenceDimmerType(FunctionItemSignal functionItemSignal)
        {
            var reference = FunctionConfigurationTagsContent.dimmer;
            var consumedSignals = functionItemSignal.ConsumedSignals();
            if (consumedSignals.Count > 0)
            {
                var signal = CurrentInstallation[consumedSignals[0].SignalId] as Signal;
                if (signal.Provider is Module == false)
                    return reference;
                else
                {
                    var mod = signal.Provider as Module;
                    if (mod.PartNumber == "SB2DALI230" || mod.PartNumber == "SB2DALIT8230")
                    {
                        reference = FunctionConfigurationTagsContent.ballast;
                    }
                    else if (mod.PartNumber == "G42484134")
                    {
                        reference = FunctionConfigurationTagsContent.doepke;
                    }
                }
            }

            return reference;
        }

        /// <summary>
        /// Copies the given times, oscillator number and reset flag straight onto the oscillator.
        /// SignalState takes oscillatorNumber, so callers pick the state index. ResetDelayOff stays
        /// null unless the caller passes a value.
        /// </summary>
        protected void ManageOScillatorTimersForStressLight(FCOscillationType oscProp, int ton, int toff, int? actionDelayOff, int oscillatorNumber, bool? resetDelayOff = null)
        {
            oscProp.TOn = ton;
            oscProp.TOff = toff;
            oscProp.SignalState = oscillatorNumber;
            oscProp.ResetDelayOff = resetDelayOff;
        }

        /// <summary>
        /// Looks for the option with family Signal_OptionDoubleSingleValueOnSpinEdit. It returns
        /// null when there is none or when it is not an OptionDoubleSingleValueOnSpinEdit.
        /// SingleOrDefault throws InvalidOperationException if more than one configured option has
        /// that family.
        /// </summary>
        protected double? GeOptionDoubleSingleValueOnSpinEdit(ConsumedSignal.ConsumedSignalObject conSig)
        {
            var opt = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_OptionDoubleSingleValueOnSpinEdit) as OptionDoubleSingleValueOnSpinEdit;
            if (opt != null)
                return opt.CurrentValue;
            return null;
        }

        /// <summary>
        /// Each byte becomes two lowercase hex digits with no separator. For example, bytes 0x0A
        /// and 0xFF give "0aff", and an empty array gives an empty string. The builder is sized to
        /// the exact output length of two characters per byte.
        /// </summary>
        protected string ToStringEEprom(byte[] eepData)
        {
            var hex = new StringBuilder(eepData.Length * 2);
            foreach (byte b in eepData)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        /// <summary>
        /// Passing forceOutputUpdate true skips the lookup and returns true. Otherwise the
        /// SelectedValue of the single Signal_ForceOutputUpdate option is returned. The result is
        /// null when that option is absent or of another type. As with the spin-edit lookup,
        /// duplicate options of that family make SingleOrDefault throw.
        /// </summary>
        private bool? GetForceUpdatePriority(ConsumedSignal.ConsumedSignalObject conSig, bool forceOutputUpdate = false)
        {
            if (forceOutputUpdate)
                return true;

            var opt = conSig.ConfiguredOptions.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ForceOutputUpdate) as OptionExclusiveSelectionValued<bool>;
            if (opt != null)
                return opt.SelectedValue;

            return null;
        }

        /// <summary>
        /// Bit 0 stands for sunday and bits 1 to 6 for monday to saturday, and higher bits are
        /// ignored. The names are joined by commas in that order. For example, 34 (binary 0100010)
        /// has bits 1 and 5 set and gives "monday,friday". Zero gives an empty string.
        /// </summary>
        protected string GetWeekDays(int weekDays)
        {
            var weekDayString = string.Empty;
            if ((weekDays & (1 << 0)) == (1 << 0))
                weekDayString += "sunday,";
            if ((weekDays & (1 << 1)) == (1 << 1))
                weekDayString += "monday,";
            if ((weekDays & (1 << 2)) == (1 << 2))
                weekDayString += "tuesday,";
            if ((weekDays & (1 << 3)) == (1 << 3))
                weekDayString += "wednesday,";
            if ((weekDays & (1 << 4)) == (1 << 4))
                weekDayString += "thursday,";
            if ((weekDays & (1 << 5)) == (1 << 5))
                weekDayString += "friday,";
            if ((weekDays & (1 << 6)) == (1 << 6))
                weekDayString += "saturday,";

            // The trailing comma is removed only when at least one day was appended, so an empty
            // string stays empty.
            if (weekDayString.Length > 0)
                weekDayString = weekDayString.Remove(weekDayString.Length - 1);

            // Only the full set of seven days, as from 127, is replaced by "every_day". Any
            // smaller set keeps its comma-separated list.
            if (weekDayString.Equals("sunday,monday,tuesday,wednesday,thursday,friday,saturday"))
                weekDayString = "every_day";

            return weekDayString;
        }

        #endregion
    }
}
