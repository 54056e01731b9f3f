/*
 * Configures a Smart Dupline module in the motion-detector element family, with its revision
 * values set to TypeFamily 51 and TypeSubFamily 48. The factory method builds it either new or
 * restored from an inventory id and then assigns its location. When the base calls OnInit, the
 * class adds ten signals: five inputs, two outputs and three diagnostics. Three of them, lux, vbus
 * and quality index, get analogue options describing range, address, size and unit. The shortcut
 * properties return signals by list index, so they stay correct only while OnInit adds signals in
 * its present order.
 */
using FENTATIA.Model.Options;
using System;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using System.Globalization;
using FENTATIA.DataAccess;
using FENTATIA.Common;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// The type string, element family and network family are identical in both constructors; only
    /// the id handling differs.
    /// </summary>
    internal class PNSHQP360L7MFO : FENTATIA.Model.Core.Modules.Dupline.SmartDuplineBase
    {
        public PNSHQP360L7MFO() : base("SHQP360L7MFO", FENTATIA.Model.Common.ElementFamilies.Module__MotionDetector, FENTATIA.Model.Common.NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// Passes idToRestore to the base so the instance keeps an existing inventory id rather
        /// than getting a new one.
        /// </summary>
        public PNSHQP360L7MFO(int idToRestore) : base("SHQP360L7MFO", FENTATIA.Model.Common.ElementFamilies.Module__MotionDetector, idToRestore, FENTATIA.Model.Common.NetworkFamilies.SmartDupline) { }

        /// <summary>
        /// Uid decides the constructor. A Uid of 5 restores the module under id 5, while a null Uid
        /// creates a new one. Location is set only after the object exists, on whichever instance
        /// was built.
        /// </summary>
        public static PNSHQP360L7MFO GetNewInstance(InstanceParameter instParam)
        {
            PNSHQP360L7MFO module = null;

            // Uid must be a value, because only in this case the object to create exists in inventory already
            if (instParam.Uid.HasValue)
            {
                module = new PNSHQP360L7MFO(instParam.Uid.Value);
            }
            // Id for inventory purposes not passed, then create one new
            else
            {
                module = new PNSHQP360L7MFO();
            }

            module.CurrentLocation = instParam.Location;
            return module;
        }


        protected override void OnInit()
        {
            // Calling the base first lets the assignments below replace any defaults the base set
            // on Revision, BusLoad, the signal lists or Properties.
            base.OnInit();

            Revision.TypeFamily = 51;
            Revision.TypeSubFamily = 48; ;
            // Current and MaxFwRevision both become 2 through one chained assignment, and
            // MinFwRevision is 0, so the module accepts revisions 0 through 2 and starts at 2.
            Revision.MaxFwRevision = Revision.Current = 2;
            Revision.MinFwRevision = 0;
            // Adds revisions 0, 1 and 2 as a single comma-separated compatibility entry.
            Revision.Compatibility.Add("0,1,2");


            // Calculate the element's bus load
            BusLoad = new BusLoad(5.5d, 5d);

            #region SIGNALS

            // Define the signal for this element
            #region Input 1 Presence
            ProvidedSignals[SignalDirections.Input].Add(FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));
            (ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "pir_pre";
            #endregion Input 1 Presence

            #region Input 2 Movement
            // The Relationship lines index Input[0], [1] and [2], the slots these three Adds fill,
            // assuming the input list starts empty; the shortcuts at the end read the same slots.
            ProvidedSignals[SignalDirections.Input].Add(FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));
            (ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "pir_mov";
            #endregion Input 2 Movement

            #region Input 3 Alarm
            ProvidedSignals[SignalDirections.Input].Add(FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Alarm, 3, 1));
            (ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "pir_al";
            #endregion Input 3 Alarm

            #region Input 4 Lux
            // Kept in a local so the lux option can be attached before the Add; the signal lands
            // at Input[3].
            Signal lightSignal = FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Lux, 4, 1) as Signal;
            lightSignal.Relationship = "light";

            // The as cast yields null if the factory returns another option type, in which case
            // the next assignment throws a NullReferenceException.
            OptionAnalogueSignal analogLuxSignal = FENTATIA.Model.Factories.FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this) as OptionAnalogueSignal;
            // The lux range is 0 to 80000 with a four-byte read from address 6.
            analogLuxSignal.Min_Value = 0.0; analogLuxSignal.Max_Value = 80000;
            analogLuxSignal.Priority = SchedulerPriority.LOW_PRIORITY;
            analogLuxSignal.ReadAddress = 6;
            analogLuxSignal.WriteAddress = -1;
            analogLuxSignal.Num_bytes = 4;
            // Formatting with CultureInfo.InvariantCulture makes the marker the plain digit string
            // "4294967295" on every system; the same marker is reused for vbus and the quality
            // index.
            analogLuxSignal.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogLuxSignal.MeasureUnit = MeasureUnits.Lux;
            analogLuxSignal.Multiplier = 1;
            analogLuxSignal.Unit_Exponent = 1;

            // The option is attached first so the signal enters the input list fully described.
            lightSignal.AnalogInfo = analogLuxSignal;
            ProvidedSignals[SignalDirections.Input].Add(lightSignal);
            #endregion

            #region Input 5 VBus
            // The Relationship is set after the Add, which still works because the list stores
            // this same object.
            Signal vbusSignal = FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Input, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Vbus, 5, 1) as Signal;

            OptionAnalogueSignal analogVbusSignal = FENTATIA.Model.Factories.FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            // The vbus reading spans 0 to 65535, one byte from address 5, scaled by a multiplier
            // of 0.1 and reported in volts.
            analogVbusSignal.Min_Value = 0; analogVbusSignal.Max_Value = 65535;
            analogVbusSignal.Priority = SchedulerPriority.LOW_PRIORITY;
            analogVbusSignal.ReadAddress = 5;
            analogVbusSignal.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogVbusSignal.WriteAddress = -1;
            analogVbusSignal.Num_bytes = 1;
            analogVbusSignal.Multiplier = 0.1; ;
            analogVbusSignal.Unit_Exponent = 1;
            analogVbusSignal.MeasureUnit = MeasureUnits.Volt;

            vbusSignal.AnalogInfo = analogVbusSignal;
            ProvidedSignals[SignalDirections.Input].Add(vbusSignal);
            vbusSignal.Relationship = "vbus";
            #endregion Input 5 VBus

            #region Output 1 White
            // The output list is indexed separately from the inputs, so white is Output[0] and
            // blue is Output[1].
            ProvidedSignals[SignalDirections.Output].Add(FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Output, FENTATIA.Model.Common.SignalModalities.Out_Real_Digital_Led_White, 6, 1));
            (ProvidedSignals[SignalDirections.Output][0] as Signal).Relationship = "out_1";
            #endregion Output 1.c White

            #region Output 2 Blue
            // Unlike every other signal here, blue passes 2 as the last factory argument; its
            // fourth argument, 7, continues a numbering that runs from 1 to 10 over all signals.
            ProvidedSignals[SignalDirections.Output].Add(FENTATIA.Model.Factories.FactorySignal.GetSignal(this, FENTATIA.Model.Common.SignalDirections.Output, FENTATIA.Model.Common.SignalModalities.Out_Real_Digital_Led_Blue, 7, 2));
            (ProvidedSignals[SignalDirections.Output][1] as Signal).Relationship = "out_2";
            #endregion Output 2 Blue
            #region INTERNAL SIGNALS


            // Diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FENTATIA.Model.Factories.FactorySignal.GetDiagnosticSignal(this, FENTATIA.Model.Common.SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            // SignalDiagnostic1Presence reads Diagnostic[0] with an as cast, so this must come
            // after the Add, and a factory result that is not a ModuleSignalDiagnostic would make
            // it null and this line throw.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FENTATIA.Model.Factories.FactorySignal.GetDiagnosticSignal(this, FENTATIA.Model.Common.SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 9, 1));
            SignalDiagnostic2ConfigurationOk.Relationship = "diagnostic_configuration_ok";
        // Built as a local so its quality option can be set before it is added as Diagnostic[2].
        Signal qiSignal = FENTATIA.Model.Factories.FactorySignal.GetDiagnosticSignal(this, FENTATIA.Model.Common.SignalDirections.Diagnostic, FENTATIA.Model.Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 10, 1) as Signal;

            OptionAnalogueSignal analogQualitySignal = FENTATIA.Model.Factories.FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The quality index runs 0 to 100 as a percentage, read as one byte from address 3.
            // The option carries LOW_PRIORITY, while the signal itself was created with
            // LOWEST_PRIORITY.
            analogQualitySignal.Min_Value = 0; analogQualitySignal.Max_Value = 100;
            analogQualitySignal.Priority = SchedulerPriority.LOW_PRIORITY;
            analogQualitySignal.ReadAddress = 3;
            analogQualitySignal.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            analogQualitySignal.WriteAddress = -1;
            analogQualitySignal.Num_bytes = 1;
            analogQualitySignal.Multiplier = 1.0; ;
            analogQualitySignal.Unit_Exponent = 1;
            analogQualitySignal.MeasureUnit = MeasureUnits.Percentage;

            qiSignal.AnalogInfo = analogQualitySignal;
            ProvidedSignals[SignalDirections.Diagnostic].Add(qiSignal);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            #endregion

            #endregion

            #region OPTIONS
            // Emptying Properties first means the wide-range option added next is the only entry,
            // found later by the OptionPirWideRange shortcut.
            Properties.Clear();

            Properties.Add(OptionFamilies.Module_Pir_Wide_Range, FENTATIA.Model.Factories.FactoryOption.GetOption(OptionFamilies.Module_Pir_Wide_Range, this));
            #region INPUT 1

            #endregion

            #region INPUT 2

            #endregion

            #region INPUT 3

            #endregion

            #region INPUT 4

            #endregion

            #region INPUT 5

            #endregion

            #region OUTPUT 1

            #endregion

            #region OUTPUT 2

            #endregion

            #region INTERNAL SIGNAL 1

            #endregion

            #region INTERNAL SIGNAL 2

            #endregion

            #region INTERNAL SIGNAL 3

            #endregion

            #endregion
        }

        /// <summary>
        /// Revision switching is left to the base; this override's switch ends in the same break
        /// for 1, 2 and any other value.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);

            switch (rev.Current)
            {
                case 1:
                case 2:
                default:
                    break;
            }
        }
        #region Shortcuts
        /// <summary>
        /// Shortcuts read fixed list positions with an as cast: they return null on a type mismatch
        /// and match their names only while OnInit keeps its current Add order.
        /// </summary>
        public ModuleSignal SignalInput1Presence { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Movment { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3Alarm { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4Lux { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }
        public ModuleSignal SignalInput5VBus { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        public ModuleSignal SignalOutput1White { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalOutput2Blue { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        /// <summary>
        /// The order is presence, configuration ok, quality index, the same order OnInit adds them
        /// in.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2ConfigurationOk { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Yields null if the Module_Pir_Wide_Range entry is not an OptionPirWideRange.
        /// </summary>
        public OptionPirWideRange OptionPirWideRange { get { return Properties[OptionFamilies.Module_Pir_Wide_Range] as OptionPirWideRange; } }


        #endregion

    }


}
