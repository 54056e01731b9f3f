/*
 * Models a simple Dupline temperature display. OnInit sets the bus load, appends three analogue
 * temperature inputs and two outputs to ProvidedSignals, and clears Properties. Every input gets a
 * temperature option with identical settings: 0 to 50 °C, two bytes, no read or write address, and
 * 32767 as the invalid value. The getters index by append order, not by the numbers given to the
 * factory, so any change to OnInit's order must be matched in the getters.
 */
using System;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    /// Temperature display model with three temperature inputs and two outputs (the layout of
    /// PNB4XTEMDIS), whose getters read them back by position.
    /// </summary>
    internal class PNBEWTEMDIS : SimpleDuplineBase
    {
        /// <summary>
        /// Both constructors pass the same type code, display family and simple Dupline network;
        /// only the restoring one takes an id.
        /// </summary>
        public PNBEWTEMDIS()
            : base("BEW_TEMDIS", ElementFamilies.Module__TempDisplay, NetworkFamilies.SimpleDupline)
        {
        }

        public PNBEWTEMDIS(int idToRestore)
            : base("BEW_TEMDIS", ElementFamilies.Module__TempDisplay, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        /// A Uid in instParam restores an existing element under that id; without one a new element
        /// is created. Location is set in both cases.
        /// </summary>
        public static PNBEWTEMDIS GetNewInstance(InstanceParameter instParam)
        {
            PNBEWTEMDIS newInstance = null;
            if (instParam.Uid.HasValue)
            {

                newInstance = new PNBEWTEMDIS(instParam.Uid.Value);
            }
            else
            {
                newInstance = new PNBEWTEMDIS();
            }
            newInstance.CurrentLocation = instParam.Location;

            return newInstance;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Set after base.OnInit, so this bus load is the one the module keeps.
            this.BusLoad = new BusLoad(2.5, 5.5);

            // Input 0 uses number 1; inputs take 1, 3 and 4 and outputs take 2 and 5, so a list
            // index never equals its number.
            Signal sigIn1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_TempDat, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null, true) as Signal;
            sigIn1.Relationship = "temperature";
            sigIn1.SystemName = "temperature";
            OptionAnalogueSignal si1Option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;

            // The same range, priority, addresses, size, invalid value and unit repeat in each
            // input's block, so each input's settings are edited separately.
            si1Option.Min_Value = 0.0;
            si1Option.Max_Value = 50.0;
            si1Option.Priority = SchedulerPriority.LOW_PRIORITY;

            // Both addresses are -1, so this option carries no address of its own.
            si1Option.ReadAddress = -1;
            si1Option.WriteAddress = -1;

            si1Option.Num_bytes = 2;
            // 32767 is kept as invariant-culture text, so the invalid marker reads the same under
            // any locale.
            si1Option.InvalidValue = System.Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            si1Option.Multiplier = 1.0;
            si1Option.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
            si1Option.Unit_Exponent = 1;
            sigIn1.AnalogInfo = si1Option;
            // Becomes input index 0.
            ProvidedSignals[SignalDirections.Input].Add(sigIn1);

            // Shares the Relationship and SystemName "temperature" with input 0, so only its index
            // 1 tells it apart; SignalInput2TempRoom reads it there.
            Signal sigIn2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_Room, OptionFamilies.Signal_SimpleDuplineFastIO, 3, 1, null, true) as Signal;
            sigIn2.Relationship = "temperature";
            sigIn2.SystemName = "temperature";
            OptionAnalogueSignal si2Option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;

            si2Option.Min_Value = 0.0;
            si2Option.Max_Value = 50.0;
            si2Option.Priority = SchedulerPriority.LOW_PRIORITY;

            si2Option.ReadAddress = -1;
            si2Option.WriteAddress = -1;

            si2Option.Num_bytes = 2;
            si2Option.InvalidValue = System.Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            si2Option.Multiplier = 1.0;
            si2Option.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
            si2Option.Unit_Exponent = 1;
            sigIn2.AnalogInfo = si2Option;
            ProvidedSignals[SignalDirections.Input].Add(sigIn2);

            // Added third, at index 2, the slot SignalInput3TempFlr reads.
            Signal sigIn3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_System, OptionFamilies.Signal_SimpleDuplineFastIO, 4, 1, null, true) as Signal;
            sigIn3.Relationship = "tsystem";
            sigIn3.SystemName = "tsystem";
            OptionAnalogueSignal si3Option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;

            si3Option.Min_Value = 0.0;
            si3Option.Max_Value = 50.0;
            si3Option.Priority = SchedulerPriority.LOW_PRIORITY;

            si3Option.ReadAddress = -1;
            si3Option.WriteAddress = -1;

            si3Option.Num_bytes = 2;
            si3Option.InvalidValue = System.Convert.ToString(32767, System.Globalization.CultureInfo.InvariantCulture);
            si3Option.Multiplier = 1.0;
            si3Option.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
            si3Option.Unit_Exponent = 1;
            sigIn3.AnalogInfo = si3Option;
            ProvidedSignals[SignalDirections.Input].Add(sigIn3);

            // Output 0 gets no Relationship or SystemName here, and none of the getters below
            // reads it.
            Signal sigOut1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Analogue_Temp_Sync, OptionFamilies.Signal_SimpleDuplineFastIO, 2, 1, null, true) as Signal;
            ProvidedSignals[SignalDirections.Output].Add(sigOut1);

            // Cast to ModuleSignal rather than Signal; it becomes output index 1, read by
            // SignalOutput2Alarm.
            ModuleSignal sigOut2 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Alarm, OptionFamilies.Signal_SimpleDuplineFastIO, 5, 1, null, true) as ModuleSignal;
            ProvidedSignals[SignalDirections.Output].Add(sigOut2);
            sigOut2.Relationship = "out_1";
            sigOut2.SystemName = "out_1";

            // Cleared last, so the module exposes no properties, including any the base added.
            Properties.Clear();
        }

        #region Property
        public ModuleSignal SignalInput2TempRoom
        {
            get
            {
                // Returns null if that slot is not a ModuleSignal.
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }
        /// <summary>
        /// Index 2 holds the signal created with the system temperature modality and the name
        /// "tsystem".
        /// </summary>
        public ModuleSignal SignalInput3TempFlr
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }
        public ModuleSignal SignalOutput2Alarm
        {
            get
            {
                // The alarm output is appended second, so it sits at index 1.
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }
        #endregion Property

    }
}
