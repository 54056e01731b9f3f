/*
 * Models a Smart Dupline decentral module with four inputs, a bus voltage reading and three
 * diagnostic signals. Each input can work as a digital switch, a push button or in pulse mode.
 * GetNewInstance builds the object, either new or restored by id. OnInit fills the signal and
 * option lists, and the index-based properties later read those lists back.
 * OnSignalWorkModeChanged is attached to each input and renames the input when its work mode
 * changes, while Execute turns a counter reset request for one input into a Smart Dupline write
 * command.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Core.Requests;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using System.Globalization;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// The constructors add nothing beyond the base call, so the signals and options come from
    /// OnInit.
    /// </summary>
    internal class PNSHPINCNT4 : SmartDuplineBase
    {

        public PNSHPINCNT4()
            : base("SHPINCNT4", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline) // tipo di modelIn dell'oggfetto 
        {

        }

        /// <summary>
        /// Passes the id to restore to the base, together with the same model name and families as
        /// the parameterless constructor; GetNewInstance uses this overload when the template
        /// carries a Uid.
        /// </summary>
        public PNSHPINCNT4(int idToRestore)
            : base("SHPINCNT4", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline) // tipo di modelIn dell'oggfetto 
        {
            

        }


        /// <summary>
        /// Picks the constructor from instParam.Uid: a template with a Uid gets that id passed on,
        /// and one without gets the parameterless constructor. In both cases CurrentLocation is
        /// copied from instParam.Location before the instance is returned.
        /// </summary>
        public static PNSHPINCNT4 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNSHPINCNT4 newInst = null;
            if (instParam.Uid != null)
                newInst = new PNSHPINCNT4(instParam.Uid.Value);

            else
                newInst = new PNSHPINCNT4();

            newInst.CurrentLocation = instParam.Location;
            return newInst;
        }


        #region ========== Initialize  ==========
        /// <summary>
        /// The order of the Add calls into ProvidedSignals matters, because the properties read
        /// fixed list positions. Inputs 1 to 4 sit at 0 to 3 and VBus at 4, while the presence,
        /// configuration and quality-index diagnostics sit at 0 to 2.
        /// </summary>
        protected override void OnInit()
		{
            // Base setup runs first, and everything below adds to or overrides what it leaves.
            base.OnInit();
            Revision.TypeFamily = 0x1C;
            Revision.TypeSubFamily = 0x10;
            // Current and maximum firmware revision are set to 1 in one assignment and the minimum
            // to 0, the same two values the compatibility string names.
            Revision.MaxFwRevision = Revision.Current = 0x01;
            Revision.MinFwRevision = 0x00;
            Revision.Compatibility.Add("0,1");

            BusLoad = new BusLoad(3.2, 4.5);
                        
            // All four inputs share this one setup object, so each offers the same three work
            // modes: switch with normally-open and filter options, pulse, and push button with
            // normally-open and long/two-click activation options.
            FactorySignal.SignalSetupInfo beSignalSetupInput = new FactorySignal.SignalSetupInfo();
            beSignalSetupInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_Filter_0_15));
            beSignalSetupInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Analogue_Pulse));
            beSignalSetupInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_LongTwoClickActivation));

            // Prog and progByType are 1 here, and inputs 2 to 4 follow with 2, 3 and 4. The
            // initial in_1 names match the names OnSignalWorkModeChanged gives in switch and
            // push-button modes.
            Signal signalInput1 = FactorySignal.GetSignal(this, SignalDirections.Input, beSignalSetupInput, 1, progByType: 1) as Signal;
            signalInput1.Relationship = "in_1";
            signalInput1.SystemName = "in_1";
            signalInput1.WorkModeChanged = OnSignalWorkModeChanged;

            // Settings for pulse mode: a 4-byte value read at address 10, ranged 0 to 99999999,
            // with write address -1, pulse weight 10, multiplier 0.1 and kW as the unit.
            OptionAnalogueSignal OptSigInput1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In1, this) as OptionAnalogueSignal;
            OptSigInput1.Min_Value = 0;
            OptSigInput1.Max_Value = 99999999;
            OptSigInput1.Priority = SchedulerPriority.LOW_PRIORITY;
            // The four inputs use read addresses 10, 14, 18 and 22, spaced by 4 like Num_bytes, so
            // their values occupy consecutive 4-byte slots.
            OptSigInput1.ReadAddress = 10;
            OptSigInput1.WriteAddress = -1; //reset counter 1
            OptSigInput1.PulseWeight = 10;
            OptSigInput1.Num_bytes = 4;
            // Convert.ToString of 0xFFFFFFFF gives the decimal text 4294967295, the all-ones
            // 32-bit value; every analogue option in this module uses it as the invalid value.
            OptSigInput1.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigInput1.Multiplier = 0.1;//moltiplicatore
            OptSigInput1.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            OptSigInput1.Unit_Exponent = 1;

			// The option becomes the signal's AnalogInfo and is also registered under the pulse
			// modality in AvailableOptions.
			signalInput1.AnalogInfo = OptSigInput1;

            //imposto i limiti per la modalita di lavoro
            signalInput1.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(OptSigInput1);


            // Input 2 repeats the input 1 setup, and only the prog values, names, option family
            // and read address (14) differ.
            Signal signalInput2 = FactorySignal.GetSignal(this, SignalDirections.Input, beSignalSetupInput, 2, progByType: 2) as Signal;
            signalInput2.Relationship = "in_2";
            signalInput2.SystemName = "in_2";
            signalInput2.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal OptSigInput2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In2, this) as OptionAnalogueSignal;
            OptSigInput2.Min_Value = 0;
            OptSigInput2.Max_Value = 99999999;
            OptSigInput2.Priority = SchedulerPriority.LOW_PRIORITY;
            OptSigInput2.ReadAddress = 14;
            OptSigInput2.WriteAddress = -1; //reset counter 2
            OptSigInput2.PulseWeight = 10;
            OptSigInput2.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigInput2.Num_bytes = 4;
            OptSigInput2.Multiplier = 0.1;//moltiplicatore
            OptSigInput2.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            OptSigInput2.Unit_Exponent = 1;
			signalInput2.AnalogInfo = OptSigInput2;

			signalInput2.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(OptSigInput2);

			// Input 3 follows the same pattern with read address 18.
			Signal signalInput3 = FactorySignal.GetSignal(this, SignalDirections.Input, beSignalSetupInput, 3, progByType: 3) as Signal;
            signalInput3.Relationship = "in_3";
            signalInput3.SystemName = "in_3";
            signalInput3.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal OptSigInput3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In3, this) as OptionAnalogueSignal;
            OptSigInput3.Min_Value = 0;
            OptSigInput3.Max_Value = 99999999;
            OptSigInput3.Priority = SchedulerPriority.LOW_PRIORITY;
            OptSigInput3.ReadAddress = 18;
            OptSigInput3.WriteAddress = -1; //reset counter 3
            OptSigInput3.Num_bytes = 4;
            OptSigInput3.PulseWeight = 10;
            OptSigInput3.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigInput3.Multiplier = 0.1;//moltiplicatore
            OptSigInput3.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            OptSigInput3.Unit_Exponent = 1;
			signalInput3.AnalogInfo = OptSigInput3;

			signalInput3.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(OptSigInput3);

			// Input 4 follows the same pattern with read address 22.
			Signal signalInput4 = FactorySignal.GetSignal(this, SignalDirections.Input, beSignalSetupInput, 4, progByType: 4) as Signal;
            signalInput4.Relationship = "in_4";
            signalInput4.SystemName = "in_4";
            signalInput4.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal OptSigInput4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In4, this) as OptionAnalogueSignal;
            OptSigInput4.Min_Value = 0;
            OptSigInput4.Max_Value = 99999999;
            OptSigInput4.Priority = SchedulerPriority.LOW_PRIORITY;
            OptSigInput4.ReadAddress = 22;
            OptSigInput4.WriteAddress = -1;//reset counter 4

            OptSigInput4.Num_bytes = 4;
            OptSigInput4.PulseWeight = 10;
            OptSigInput4.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigInput4.Multiplier = 0.1;//moltiplicatore
            OptSigInput4.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;
            OptSigInput4.Unit_Exponent = 1;
			signalInput4.AnalogInfo = OptSigInput4;

			signalInput4.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(OptSigInput4);

			// These four Adds fix positions 0 to 3 of the input list that SignalInput1 to
			// SignalInput4 read. Reordering them would change which signal each property, rename
			// and reset command refers to.
			ProvidedSignals[SignalDirections.Input].Add(signalInput1);
            ProvidedSignals[SignalDirections.Input].Add(signalInput2);
            ProvidedSignals[SignalDirections.Input].Add(signalInput3);
            ProvidedSignals[SignalDirections.Input].Add(signalInput4);

            // The bus voltage signal gets the VBus modality alone rather than the shared
            // three-mode setup, and no WorkModeChanged handler is attached to it.
            Signal signalInputVBus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 8, progByType: 1) as Signal;
            OptionAnalogueSignal OptSigInputVBus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            OptSigInputVBus.Min_Value = 0;
            // 65535 equals the largest unsigned 16-bit value, matching Num_bytes 2. The reading
            // uses multiplier 0.01 and volts.
            OptSigInputVBus.Max_Value = 65535;
            OptSigInputVBus.Priority = SchedulerPriority.LOW_PRIORITY;
            OptSigInputVBus.ReadAddress = 6;
            OptSigInputVBus.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigInputVBus.WriteAddress = -1;
            OptSigInputVBus.Num_bytes = 2;
            OptSigInputVBus.Multiplier = 0.01;//moltiplicatore
            OptSigInputVBus.Unit_Exponent = 1;
            OptSigInputVBus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			signalInputVBus.AnalogInfo = OptSigInputVBus;

			// Added fifth, so it lands at index 4 where SignalInputVBus looks for it. Setting its
			// names after the Add still works on the same object.
			ProvidedSignals[SignalDirections.Input].Add(signalInputVBus);
			signalInputVBus.Relationship = "vbus";
			signalInputVBus.SystemName = "vbus";

            // Each diagnostic is added before the next line uses its property, because
            // SignalDiagnostic1Presence reads position 0 of the diagnostic list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, prog: 5, progByType: 1, isVisible: true));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, prog: 6, progByType: 1, isVisible: true));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is a 1-byte value at read address 3, bounded 0 to 100, shown as a
            // percentage with multiplier 1.
            Signal signalDiagnostic = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, prog: 7, progByType: 1, isVisible: true) as Signal;
            OptionAnalogueSignal OptSigDiagnosticQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            OptSigDiagnosticQualityIndex.Min_Value = 0;
            OptSigDiagnosticQualityIndex.Max_Value = 100;
            OptSigDiagnosticQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            OptSigDiagnosticQualityIndex.ReadAddress = 3;
            OptSigDiagnosticQualityIndex.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
            OptSigDiagnosticQualityIndex.WriteAddress = -1;
            OptSigDiagnosticQualityIndex.Num_bytes = 1;
            OptSigDiagnosticQualityIndex.Multiplier = 1;//moltiplicatore
            OptSigDiagnosticQualityIndex.Unit_Exponent = 1;
            OptSigDiagnosticQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

			signalDiagnostic.AnalogInfo = OptSigDiagnosticQualityIndex;

			ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnostic);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Clearing first drops any properties the base setup registered, leaving the counting
            // option as the only entry; OptionIncrementalCounting reads it back by key.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Counting_People, FactoryOption.GetOption(OptionFamilies.Module_Counting_People, this));
        }
        #endregion ==================================


        #region Public Properties
            public OptionCountingPeople OptionIncrementalCounting
            {
                // The as cast yields null if the stored option is not an OptionCountingPeople.
                get { return Properties[OptionFamilies.Module_Counting_People] as OptionCountingPeople; }
            }

            /// <summary>
            /// The lookup is valid only after OnInit has added the signals in its fixed order, and
            /// the as cast yields null if the entry is not a ModuleSignal.
            /// </summary>
            public ModuleSignal SignalInput1
            {
                get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
            }
            public ModuleSignal SignalInput2
            {
                get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
            }
            public ModuleSignal SignalInput3
            {
                get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
            }
            public ModuleSignal SignalInput4
            {
                get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
            }
            public ModuleSignal SignalInputVBus
            {
                get { return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
            }
            /// <summary>
            /// Diagnostic positions 0 to 2 follow the Add order in OnInit: presence, configuration,
            /// quality index.
            /// </summary>
            public ModuleSignalDiagnostic SignalDiagnostic1Presence
            {
                get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
            }
            public ModuleSignalDiagnostic SignalDiagnostic2Configuration
            {
                get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
            }
            public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
            {
                get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
            }

            #endregion Public Properties



            /// <summary>
            /// Keeps an input's Relationship and SystemName in step with its work mode: switch and
            /// push-button modes use in_1 to in_4, and pulse mode uses counter1 to counter4. The
            /// signal is matched by reference against the four input properties. Any other work
            /// mode, or a signal that is not one of the four inputs, leaves the names unchanged.
            /// For example, putting input 3 into pulse mode renames it counter3, and switching it
            /// back to push button restores in_3.
            /// </summary>
            public void OnSignalWorkModeChanged(Signal changedSignal)
            {
                if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch || changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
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
                        changedSignal.SystemName =  "in_4";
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


        #region ========== Virtual Methods ==========
        /// <summary>
        /// Handles only DuplineResetCounterRawPacketsRequest; any other request returns null.
        /// </summary>
        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse response = null;

            if (requestToExecute is DuplineResetCounterRawPacketsRequest)
            {
                response = GetResponse(requestToExecute as DuplineResetCounterRawPacketsRequest);
            }

            return response;
        }

        /// <summary>
        /// Builds the reset command for the input whose UId equals request.SignalId. If the factory
        /// result is not a DuplineResetCounterRawPacketsResponse, the as cast gives null and null
        /// is returned. If the id matches none of the four inputs, the response is returned with no
        /// write command added.
        /// </summary>
        private DuplineResetCounterRawPacketsResponse GetResponse(DuplineResetCounterRawPacketsRequest request)
        {
            DuplineResetCounterRawPacketsResponse response = ReponseFactory.GetResponse(request) as DuplineResetCounterRawPacketsResponse;
            if (response == null)
                return null;
            
            // The module address, the 0x40 byte and the two trailing zeros are the same for every
            // input, while the byte after 0x40 is a distinct single bit per input: 0x01, 0x02,
            // 0x04 and 0x08 for inputs 1 to 4. A reset of input 3 therefore sends the module
            // address, 0x40, 0x04, 0x00, 0x00.
            if (SignalInput1.UId == request.SignalId.Value)
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), 0x40, 0x01, 0x00, 0x00);
            else if (SignalInput2.UId == request.SignalId.Value)
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), 0x40, 0x02, 0x00, 0x00);
            else if (SignalInput3.UId == request.SignalId.Value)
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), 0x40, 0x04, 0x00, 0x00);
            else if (SignalInput4.UId == request.SignalId.Value)
                response.AddSmartDuplineWriteCommand(Convert.ToByte(this.AddressAsByte()), 0x40, 0x08, 0x00, 0x00);

            return response;
        }

        /// <summary>
        /// The flag is cleared after the base revision handling, so whatever the base sets, this
        /// module ends each revision switch with the auto-counting options not hidden.
        /// </summary>
        public override void SwitchToRevision(FENTATIA.Model.Common.ElementRevision rev)
        {
            base.SwitchToRevision(rev);

            OptionIncrementalCounting.AreAutoCountingOptionsHide = false;
        }


        #endregion ==================================
    }
}
