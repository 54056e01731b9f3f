/*
 * Models a Smart Dupline decentral module with four input channels, a bus-voltage input and three
 * diagnostic signals; each channel can work as a digital switch, a push button or a pulse counter.
 * OnInit builds every signal and its analogue options in a fixed order, and the accessor
 * properties later read them back by list position, so that order must not change. A
 * WorkModeChanged callback renames a channel whenever its mode changes. Execute turns a
 * counter-reset request into a Smart Dupline write command that picks the channel by bit.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Requests;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Module for the "SHPINCNTS04" type in the decentral-unit family on the Smart Dupline network;
    /// all of its signals and options are set up in OnInit.
    /// </summary>
    class PNSHPINCNTS04 : SmartDuplineBase
    {
        public PNSHPINCNTS04()
            : base("SHPINCNTS04", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Used when an existing element is rebuilt, so it keeps the id it already had instead of
        /// being given a new one.
        /// </summary>
        public PNSHPINCNTS04(int idToRestore)
            : base("SHPINCNTS04", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Chooses the restoring constructor when the parameter carries a Uid and the plain
        /// constructor otherwise. In both cases it copies the location onto the new instance before
        /// returning it.
        /// </summary>
        public static PNSHPINCNTS04 GetNewInstance(InstanceParameter instParam)
        {
            PNSHPINCNTS04 result = null;

            if (instParam.Uid.HasValue)
            {
                result = new PNSHPINCNTS04(instParam.Uid.Value);
            }
            else
            {
                result = new PNSHPINCNTS04();
            }
            result.CurrentLocation = instParam.Location;
            return result;
        }

        /// <summary>
        /// Base initialisation runs first, because the code below fills ProvidedSignals and
        /// Properties, which the base class provides.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 28;
            Revision.TypeSubFamily = 32;
            // The current revision equals the maximum firmware revision, 1. The minimum is 0, and
            // the compatibility entry lists both values.
            Revision.MaxFwRevision = Revision.Current = 1;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            this.BusLoad = new BusLoad(3.2, 4.5);

            // Every channel shares this setup, so each input offers the same three modalities: a
            // switch with a normally-open option and a filter option, a pulse input, and a push
            // button with a normally-open option and a long/two-click activation option.
            FactorySignal.SignalSetupInfo ssi = new FactorySignal.SignalSetupInfo();
            ssi.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_Filter_0_15));
            ssi.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Analogue_Pulse));
            ssi.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_LongTwoClickActivation));

            #region Provided signals
            // The channel number is passed twice to GetSignal. The initial "in_1" names match the
            // digital modes, and OnSignalWorkModeChanged replaces them with "counter1" when the
            // channel switches to pulse mode.
            Signal MyChannel1_Counter =
            FactorySignal.GetSignal(this, SignalDirections.Input, ssi, 1, 1) as Signal;
            MyChannel1_Counter.Relationship = "in_1";
            MyChannel1_Counter.SystemName = "in_1";
            // The callback must be attached to each channel; without it, changing the mode would
            // leave the old name in place.
            MyChannel1_Counter.WorkModeChanged = new Signal.OnWorkModeChanged(OnSignalWorkModeChanged);

            // The counter options hang only under the pulse modality, so they only come into play
            // when the channel is counting.
            OptionAnalogueSignal opCounter_1 =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_In1, this) as OptionAnalogueSignal;
            opCounter_1.Min_Value = 0;
            // The upper limit of 99999999 fits within the four bytes that are read, since the
            // largest unsigned 32-bit value is 4294967295. It also stays below the invalid marker.
            opCounter_1.Max_Value = 99999999;
            opCounter_1.Priority = SchedulerPriority.LOW_PRIORITY;
            // The four counters read four bytes each from 10, 14, 18 and 22. Each start is four
            // past the previous one, so together they fill bytes 10 to 25 with no gap; a change to
            // Num_bytes would need new addresses.
            opCounter_1.ReadAddress = 10;
            // A write address of -1 is used for every read-only value in this module.
            opCounter_1.WriteAddress = -1;
            opCounter_1.PulseWeight = 10;
            opCounter_1.Num_bytes = 4;
            // The invalid marker is UInt32.MaxValue written with the invariant culture, giving
            // "4294967295" on any machine locale.
            opCounter_1.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opCounter_1.Multiplier = 0.1;
            opCounter_1.MeasureUnit = MeasureUnits.Litri;
            opCounter_1.Unit_Exponent = 1;
            MyChannel1_Counter.AnalogInfo = opCounter_1;
            MyChannel1_Counter.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(opCounter_1);

            Signal MyChannel2_Counter =
            FactorySignal.GetSignal(this, SignalDirections.Input, ssi, 2, 2) as Signal;
            MyChannel2_Counter.Relationship = "in_2";
            MyChannel2_Counter.SystemName = "in_2";
            MyChannel2_Counter.WorkModeChanged = new Signal.OnWorkModeChanged(OnSignalWorkModeChanged);

            OptionAnalogueSignal opCounter_2 =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_In2, this) as OptionAnalogueSignal;
            opCounter_2.Min_Value = 0;
            opCounter_2.Max_Value = 99999999;
            opCounter_2.Priority = SchedulerPriority.LOW_PRIORITY;
            opCounter_2.ReadAddress = 14;
            opCounter_2.WriteAddress = -1;
            opCounter_2.PulseWeight = 10;
            opCounter_2.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opCounter_2.Num_bytes = 4;
            opCounter_2.Multiplier = 0.1;
            opCounter_2.MeasureUnit = MeasureUnits.Litri;
            opCounter_2.Unit_Exponent = 1;
            MyChannel2_Counter.AnalogInfo = opCounter_2;
            MyChannel2_Counter.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(opCounter_2);

            Signal MyChannel3_Counter =
            FactorySignal.GetSignal(this, SignalDirections.Input, ssi, 3, 3) as Signal;
            MyChannel3_Counter.Relationship = "in_3";
            MyChannel3_Counter.SystemName = "in_3";
            MyChannel3_Counter.WorkModeChanged = new Signal.OnWorkModeChanged(OnSignalWorkModeChanged);

            OptionAnalogueSignal opCounter_3 =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_In3, this) as OptionAnalogueSignal;
            opCounter_3.Min_Value = 0;
            opCounter_3.Max_Value = 99999999;
            opCounter_3.Priority = SchedulerPriority.LOW_PRIORITY;
            opCounter_3.ReadAddress = 18;
            opCounter_3.WriteAddress = -1;
            opCounter_3.Num_bytes = 4;
            opCounter_3.PulseWeight = 10;
            opCounter_3.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opCounter_3.Multiplier = 0.1;
            opCounter_3.MeasureUnit = MeasureUnits.Litri;
            opCounter_3.Unit_Exponent = 1;
            MyChannel3_Counter.AnalogInfo = opCounter_3;
            MyChannel3_Counter.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(opCounter_3);

            Signal MyChannel4_Counter =
            FactorySignal.GetSignal(this, SignalDirections.Input, ssi, 4, 4) as Signal;
            MyChannel4_Counter.Relationship = "in_4";
            MyChannel4_Counter.SystemName = "in_4";
            MyChannel4_Counter.WorkModeChanged = new Signal.OnWorkModeChanged(OnSignalWorkModeChanged);

            OptionAnalogueSignal opCounter_4 =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_In4, this) as OptionAnalogueSignal;
            opCounter_4.Min_Value = 0;
            opCounter_4.Max_Value = 99999999;
            opCounter_4.Priority = SchedulerPriority.LOW_PRIORITY;
            opCounter_4.ReadAddress = 22;
            opCounter_4.WriteAddress = -1;
            opCounter_4.Num_bytes = 4;
            opCounter_4.PulseWeight = 10;
            opCounter_4.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opCounter_4.Multiplier = 0.1;
            opCounter_4.MeasureUnit = MeasureUnits.Litri;
            opCounter_4.Unit_Exponent = 1;
            MyChannel4_Counter.AnalogInfo = opCounter_4;
            MyChannel4_Counter.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(opCounter_4);


            // These Adds fix the positions that SignalInput1 to SignalInput4 read (indexes 0 to
            // 3), so the channels must be added in this order and before the bus-voltage signal.
            ProvidedSignals[SignalDirections.Input].Add(MyChannel1_Counter);
            ProvidedSignals[SignalDirections.Input].Add(MyChannel2_Counter);
            ProvidedSignals[SignalDirections.Input].Add(MyChannel3_Counter);
            ProvidedSignals[SignalDirections.Input].Add(MyChannel4_Counter);

            // The bus-voltage signal is created directly in its single analogue modality rather
            // than through the shared setup, so it has no work-mode choice and no rename callback.
            Signal MyModuleVBus =
            FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 0x08, 1) as Signal;

            OptionAnalogueSignal opVBus =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            // The maximum of 0xffff (65535) is the full range of the two bytes read for this
            // value.
            opVBus.Min_Value = 0; opVBus.Max_Value = 0xffff;
            opVBus.Priority = SchedulerPriority.LOW_PRIORITY;
            opVBus.ReadAddress = 0x06;
            opVBus.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opVBus.WriteAddress = -1;
            opVBus.Num_bytes = 2;
            opVBus.Multiplier = 1.0 / 100;
            opVBus.Unit_Exponent = 1;
            opVBus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            MyModuleVBus.AnalogInfo = opVBus;

            // This Add must come after the four channels, because SignalInputVBus reads index 4.
            ProvidedSignals[SignalDirections.Input].Add(MyModuleVBus);
            MyModuleVBus.Relationship = "vbus";
            MyModuleVBus.SystemName = "vbus";

            // The diagnostic Adds fill indexes 0, 1 and 2 in that order. The next line reaches
            // this signal through SignalDiagnostic1Presence, which reads index 0, so it depends on
            // presence being the first diagnostic entry.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 0x05, 1, true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // The configuration signal must be the second diagnostic entry, because
            // SignalDiagnostic2Configuration reads index 1.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 0x06, 1, true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal MyModuleQualityIndex =
            FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 0x07, 1, true) as Signal;

            OptionAnalogueSignal opQi =
            FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The quality index is a single byte limited to 0 to 100 and shown as a percentage,
            // with a multiplier of 1.
            opQi.Min_Value = 0; opQi.Max_Value = 100;
            opQi.Priority = SchedulerPriority.LOW_PRIORITY;
            opQi.ReadAddress = 0x03;
            opQi.InvalidValue = (Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture));
            opQi.WriteAddress = -1;
            opQi.Num_bytes = 1;
            opQi.Multiplier = 1;
            opQi.Unit_Exponent = 1;
            opQi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            MyModuleQualityIndex.AnalogInfo = opQi;

            // Naming goes through SignalDiagnostic3QualityIndex after this Add, so the quality
            // index has to be the third diagnostic entry.
            ProvidedSignals[SignalDirections.Diagnostic].Add(MyModuleQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #endregion

            // Properties is cleared first, so the module ends up with exactly one property, the
            // counting option that OptionIncrementalCounting reads back.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Counting_People, FactoryOption.GetOption(OptionFamilies.Module_Counting_People, this));
        }

        /// <summary>
        /// The cast with "as" returns null if the factory gives back a different option type for
        /// this family.
        /// </summary>
        public OptionCountingPeople OptionIncrementalCounting { get { return Properties[Common.OptionFamilies.Module_Counting_People] as OptionCountingPeople; } }

        /// <summary>
        /// These getters look up signals by position in ProvidedSignals, so they only return the
        /// right signal if the Add order in OnInit is kept.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[Common.SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[Common.SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[Common.SignalDirections.Input][2] as ModuleSignal; } }
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[Common.SignalDirections.Input][3] as ModuleSignal; } }
        public ModuleSignal SignalInputVBus { get { return ProvidedSignals[Common.SignalDirections.Input][4] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[Common.SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[Common.SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[Common.SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }


        /// <summary>
        /// Both digital modes give "in_n" names and pulse mode gives "counterN" names, with
        /// Relationship and SystemName kept equal. For example, setting the third channel to pulse
        /// renames it to "counter3". A mode outside these three, or a signal that is not one of the
        /// four channels, leaves the names unchanged.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch
                || changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
            {

                if (changedSignal == SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                    changedSignal.SystemName = "in_1";
                }
                else if (changedSignal == SignalInput2)
                {
                    changedSignal.Relationship = "in_2";
                    changedSignal.SystemName = "in_2";
                }
                else if (changedSignal == SignalInput3)
                {
                    changedSignal.Relationship = "in_3";
                    changedSignal.SystemName = "in_3";
                }
                else if (changedSignal == SignalInput4)
                {
                    changedSignal.Relationship = "in_4";
                    changedSignal.SystemName = "in_4";
                }
            }
            else if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
            {
                if (changedSignal == SignalInput1)
                {
                    changedSignal.Relationship = "counter1";
                    changedSignal.SystemName = "counter1";
                }
                else if (changedSignal == SignalInput2)
                {
                    changedSignal.Relationship = "counter2";
                    changedSignal.SystemName = "counter2";
                }
                else if (changedSignal == SignalInput3)
                {
                    changedSignal.Relationship = "counter3";
                    changedSignal.SystemName = "counter3";
                }
                else if (changedSignal == SignalInput4)
                {
                    changedSignal.Relationship = "counter4";
                    changedSignal.SystemName = "counter4";
                }
            }
        }


        /// <summary>
        /// Only counter-reset requests are handled here; any other request type gets a null
        /// response.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse response = null;


            if (requestToExecute is DuplineResetCounterRawPacketsRequest)
            {
                response = GetResponse(requestToExecute as Model.Core.Requests.DuplineResetCounterRawPacketsRequest);
            }

            return response;
        }

        /// <summary>
        /// Builds one write command to the module's address that selects the channel by bit:
        /// channel n uses 1 &lt;&lt; (n - 1), so 0x01, 0x02, 0x04 and 0x08 for channels 1 to 4. A
        /// reset for channel 3, for example, sends 0x04. If the request's SignalId matches none of
        /// the four inputs, the response comes back with no command added.
        /// </summary>
        private DuplineResetCounterRawPacketsResponse GetResponse(DuplineResetCounterRawPacketsRequest request)
        {
            var response = Requests.ReponseFactory.GetResponse(request) as Model.Core.Requests.DuplineResetCounterRawPacketsResponse;

            // If the factory does not produce a response of the expected type, null is returned
            // and no command is built.
            if (response == null) return null;

            if (SignalInput1.UId == request.SignalId.Value)
            {
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), (0x40), 0x01, 0x00, 0x00);
            }
            else if (SignalInput2.UId == request.SignalId.Value)
            {
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), (0x40), 0x02, 0x00, 0x00);
            }
            else if (SignalInput3.UId == request.SignalId.Value)
            {
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), (0x40), 0x04, 0x00, 0x00);
            }
            else if (SignalInput4.UId == request.SignalId.Value)
            {
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), (0x40), 0x08, 0x00, 0x00);
            }
            return response;
        }

        /// <summary>
        /// The base revision switch runs first. The switch has only a default case, so for every
        /// revision the automatic counting options are left visible.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);

            switch (rev.Current)
            {
                default:
                    OptionIncrementalCounting.AreAutoCountingOptionsHide = false;
                    break;
            }
        }

    }
}
