/*
 * Models a wireless four-input module whose inputs can each work as a switch, a push button or a
 * pulse counter, plus four diagnostic signals. OnInit builds the inputs and diagnostics in a fixed
 * order, gives every input a 4-byte counter option, and replaces the module properties with a
 * single wireless option. When an input's work mode changes, OnSignalWorkModeChanged renames the
 * input and calls UpdateAnalogueVariableReadAddress. That method repacks the counter read
 * addresses from the current modes and from the people-counting flags of the wireless option.
 * Execute answers counter-reset requests with a raw packet aimed at the input named in the
 * request, and every signal accessor relies on the Add order in OnInit.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.Model.Core.Requests;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Wireless four-input module (4 inputs + 4 diagnostics), 230 V supply: the layout of
    /// PNSHJWINS04115 with its own part number and sub-family.
    /// </summary>
    internal class PNSHJWINS04230 : WiDuplineBaseV2
    {
        #region Construction and Initialization
        /// <summary>
        /// Creates a module with a new id. It passes the base the same part number, element family
        /// and network family as the restoring constructor.
        /// </summary>
        public PNSHJWINS04230()
            : base("SHJWINS04230", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        { }

        /// <summary>
        /// Rebuilds a module with a known id; GetNewInstance uses this constructor when the
        /// parameters carry a Uid.
        /// </summary>
        public PNSHJWINS04230(int idToRestore)
            : base("SHJWINS04230", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        { }
        #endregion

        #region Properties

        /// <summary>
        /// This is null if the radio option is missing or is of another type.
        /// UpdateAnalogueVariableReadAddress reads it without a null check.
        /// </summary>
        public ModSHJWINS04xxxOption OptionWireless => Properties[OptionFamilies.Module__SHJWINS04xxx_Wireless] as ModSHJWINS04xxxOption;

        #endregion

        #region Methods

        /// <summary>
        /// With a Uid the module is rebuilt with the id it had before. Without one it gets a new
        /// id.
        /// </summary>
        public static PNSHJWINS04230 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
        {
            PNSHJWINS04230 returnModule = null;
            // Uid is nullable, so the branch depends on whether it holds a value and not on what
            // that value is.
            if (instParam.Uid != null)
            {
                returnModule = new PNSHJWINS04230(instParam.Uid.Value);
            }
            else
            {
                returnModule = new PNSHJWINS04230();
            }
            // The location is copied from the parameters whichever constructor ran.
            returnModule.CurrentLocation = instParam.Location;

            return returnModule;
        }
        
        #endregion

        #region Overriders

        /// <summary>
        /// Calls base.OnInit first, then fills Revision, the signal lists and Properties. Every Add
        /// below lands at a fixed position, and the accessors further down read those positions.
        /// </summary>
        protected override void OnInit()
        { 
            base.OnInit();
            Revision.TypeFamily = 0x31;     // Wireless
            Revision.TypeSubFamily = 0x10;  // PNSHJWINS04230
            // One chained assignment sets both Current and MaxFwRevision to 0x02, so a new module
            // starts at the highest revision it accepts; with MinFwRevision 0x00 the accepted
            // range is 0 to 2.
            Revision.Current = Revision.MaxFwRevision = 0x02;
            Revision.MinFwRevision = 0x00;
            Revision.Compatibility.Add("0");
            Revision.Compatibility.Add("1,2");
            // Both BusLoad values are zero, so the module reports no bus load.
            BusLoad = new BusLoad(0, 0);

            // One setup list is shared by all four inputs, so each input offers the same three
            // modes (digital switch, analogue pulse and digital push button), each with the option
            // families listed.
            var commonInfo = new FactorySignal.SignalSetupInfo();
            commonInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch,OptionFamilies.Signal_Normally_DefaultOpen,OptionFamilies.Signal_Filter_0_15));
            commonInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Analogue_Pulse));
            commonInfo.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_LongTwoClickActivation));

            // The factory result is cast with as and used below without a check, so GetSignal must
            // return a Signal here.
            Signal newInput = FactorySignal.GetSignal(this, SignalDirections.Input, commonInfo, 1, 1) as Signal;
            newInput.Relationship = "in_1";
            newInput.SystemName = "in_1";
            // All four inputs share one handler, which tells them apart by comparing the changed
            // signal with the SignalInput accessors.
            newInput.WorkModeChanged = OnSignalWorkModeChanged;

            // Counter option for input 1. UpdateAnalogueVariableReadAddress rewrites ReadAddress
            // whenever a work mode changes, so the addresses 0, 2, 4 and 6 set here are only the
            // starting layout.
            OptionAnalogueSignal newOption1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In1, this) as OptionAnalogueSignal;
            newOption1.Min_Value = 0;
            newOption1.Max_Value = 99999999;
            newOption1.Priority = SchedulerPriority.LOW_PRIORITY;
            newOption1.ReadAddress = 0;
            newOption1.WriteAddress = -1;
            newOption1.PulseWeight = 10;
            newOption1.Num_bytes = 4;
            // The invalid marker is uint.MaxValue written with the invariant culture, which gives
            // "4294967295" under every locale; this is the all-ones value of a 4-byte counter.
            newOption1.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newOption1.Multiplier = 0.1;
            newOption1.MeasureUnit = MeasureUnits.CubicMeters;
            newOption1.Unit_Exponent = 1;
            // The same option object becomes the input's AnalogInfo, which the address update
            // reads, and is also listed under pulse mode. A change made through one of them is
            // therefore seen through the other.
            newInput.AnalogInfo = newOption1;
            newInput.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(newOption1);

            // Inputs 2 to 4 repeat input 1 with their own number, name and option family. Only
            // ReadAddress differs (2, 4, 6), each one 2 words past the previous 4-byte counter.
            Signal newInput1 = FactorySignal.GetSignal(this, SignalDirections.Input, commonInfo, 2, 2) as Signal;
            newInput1.Relationship = "in_2";
            newInput1.SystemName = "in_2";
            newInput1.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal newOption2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In2, this) as OptionAnalogueSignal;
            newOption2.Min_Value = 0;
            newOption2.Max_Value = 99999999;
            newOption2.Priority = SchedulerPriority.LOW_PRIORITY;
            newOption2.ReadAddress = 2;
            newOption2.WriteAddress = -1;
            newOption2.PulseWeight = 10;
            newOption2.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newOption2.Num_bytes = 4;
            newOption2.Multiplier = 0.1;
            newOption2.MeasureUnit = MeasureUnits.CubicMeters;
            newOption2.Unit_Exponent = 1;
            newInput1.AnalogInfo = newOption2;
            newInput1.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(newOption2);

            Signal newInput2 = FactorySignal.GetSignal(this, SignalDirections.Input, commonInfo, 3, 3) as Signal;
            newInput2.Relationship = "in_3";
            newInput2.SystemName = "in_3";
            newInput2.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal newOption3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In3, this) as OptionAnalogueSignal;
            newOption3.Min_Value = 0;
            newOption3.Max_Value = 99999999;
            newOption3.Priority = SchedulerPriority.LOW_PRIORITY;
            newOption3.ReadAddress = 4;
            newOption3.WriteAddress = -1;
            newOption3.Num_bytes = 4;
            newOption3.PulseWeight = 10;
            newOption3.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newOption3.Multiplier = 0.1;
            newOption3.MeasureUnit = MeasureUnits.CubicMeters;
            newOption3.Unit_Exponent = 1;
            newInput2.AnalogInfo = newOption3;
            newInput2.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(newOption3);

            Signal newInput3 = FactorySignal.GetSignal(this, SignalDirections.Input, commonInfo, 4, 4) as Signal;
            newInput3.Relationship = "in_4";
            newInput3.SystemName = "in_4";
            newInput3.WorkModeChanged = OnSignalWorkModeChanged;

            OptionAnalogueSignal newOption4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_In4, this) as OptionAnalogueSignal;
            newOption4.Min_Value = 0;
            newOption4.Max_Value = 99999999;
            newOption4.Priority = SchedulerPriority.LOW_PRIORITY;
            newOption4.ReadAddress = 6;
            newOption4.WriteAddress = -1;
            newOption4.Num_bytes = 4;
            newOption4.PulseWeight = 10;
            newOption4.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newOption4.Multiplier = 0.1;
            newOption4.MeasureUnit = MeasureUnits.CubicMeters;
            newOption4.Unit_Exponent = 1;
            newInput3.AnalogInfo = newOption4;
            newInput3.AvailableOptions[SignalModalities.In_Real_Analogue_Pulse].Add(newOption4);

            // The inputs are added only after all four are built, in the order 1 to 4, which is
            // what SignalInput1 to SignalInput4 depend on.
            ProvidedSignals[SignalDirections.Input].Add(newInput);
            ProvidedSignals[SignalDirections.Input].Add(newInput1);
            ProvidedSignals[SignalDirections.Input].Add(newInput2);
            ProvidedSignals[SignalDirections.Input].Add(newInput3);

            // Each diagnostic is added just before its accessor is used on the following lines,
            // because the accessor reads a fixed position in the diagnostic list.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 1, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 2, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The two quality-index diagnostics get 1-byte analogue options ranging from 0 to 100.
            // The master index reads address 13 and the submaster index address 14.
            Signal DiagMasterQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 3, 1) as Signal;
            OptionAnalogueSignal newDiagOption1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            newDiagOption1.Min_Value = 0;
            newDiagOption1.Max_Value = 100;
            newDiagOption1.Priority = SchedulerPriority.LOW_PRIORITY;
            newDiagOption1.ReadAddress = 13;
            newDiagOption1.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newDiagOption1.WriteAddress = -1;
            newDiagOption1.Num_bytes = 1;
            newDiagOption1.Multiplier = 1;
            newDiagOption1.Unit_Exponent = 1;
            newDiagOption1.MeasureUnit = MeasureUnits.None;
            DiagMasterQualityIndex.AnalogInfo = newDiagOption1;
            ProvidedSignals[SignalDirections.Diagnostic].Add(DiagMasterQualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            Signal DiagSubQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4, 1) as Signal;
            // This uses the same option family as the master index, but the factory is called
            // again, so the submaster's ReadAddress of 14 is set on its own object.
            OptionAnalogueSignal newDiagOption2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            newDiagOption2.Min_Value = 0;
            newDiagOption2.Max_Value = 100;
            newDiagOption2.Priority = SchedulerPriority.LOW_PRIORITY;
            newDiagOption2.ReadAddress = 14;
            newDiagOption2.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            newDiagOption2.WriteAddress = -1;
            newDiagOption2.Num_bytes = 1;
            newDiagOption2.Multiplier = 1;
            newDiagOption2.Unit_Exponent = 1;
            newDiagOption2.MeasureUnit = MeasureUnits.None;
            DiagSubQualityIndex.AnalogInfo = newDiagOption2;
            ProvidedSignals[SignalDirections.Diagnostic].Add(DiagSubQualityIndex);
            SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            #region configura le opzioni di modulo
            // Clears whatever the base placed in Properties. After OnInit the only entry is the
            // wireless option that OptionWireless and WirelessProperty look up.
            Properties.Clear();

            // The people-counting flags of this option decide how
            // UpdateAnalogueVariableReadAddress packs the counters.
            ModSHJWINS04xxxOption newOptionWireless = FactoryOption.GetOption(OptionFamilies.Module__SHJWINS04xxx_Wireless, this) as ModSHJWINS04xxxOption;

            Properties.Add(OptionFamilies.Module__SHJWINS04xxx_Wireless, newOptionWireless);
            #endregion
        }

        /// <summary>
        /// Exposes the module option through the base type, so it is null whenever OptionWireless
        /// is.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty => OptionWireless;

        /// <summary>
        /// Fixed at 4 variables and 8 words, whatever the work modes are: 4 counters of 2 words
        /// each.
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                return new WirelessVariableAnalogInfo()
                {
                    ConsumedWord = 8,
                    NumOfVariables = 4
                };
            }
        }
        #endregion

        #region module fonts
        /// <summary>
        /// These accessors find signals by their position in the list, so the order of the Add
        /// calls in OnInit must never change. Presence must stay at 0, configuration at 1, master
        /// QI at 2 and submaster QI at 3, and the inputs at 0 to 3.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster => ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
        public ModuleSignal SignalInput1 => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
        public ModuleSignal SignalInput2 => ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
        public ModuleSignal SignalInput3 => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
        public ModuleSignal SignalInput4 => ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
        #endregion

        /// <summary>
        /// Switch and push-button modes use the names in_1 to in_4. Pulse mode uses counter1 to
        /// counter4. Any other mode keeps the current names, but the addresses are still
        /// recalculated.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            // Signals are matched by reference against the list entries. A signal that is none of
            // the four inputs falls through every branch, and only the address update runs.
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
                    changedSignal.SystemName = "in_4";
                }
            }
            else if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
            {
                // Pulse-mode renaming uses the same reference matching as the branch above.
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

            // This runs on every mode change, not only on changes into pulse mode. Example: all
            // four inputs are counting and input 2 becomes a switch; the update then gives ch1 =
            // 0, ch3 = 2 and ch4 = 4, and puts ch2 back at its default of 2.
            UpdateAnalogueVariableReadAddress();
        }

        /// <summary>
        /// Gives each input in pulse mode a read address for its counter. Each counter takes 2
        /// words (4 bytes), and the counters are packed one after another from address 0. Inputs in
        /// switch or push-button mode get no address of their own. Example: only inputs 1 and 3 are
        /// in pulse mode and people counting is off, so ch1 = 0 and ch3 = 2, while ch2 and ch4 keep
        /// their defaults of 2 and 6.
        /// </summary>
        public void UpdateAnalogueVariableReadAddress()
        {
        #region impostazione indirizzi variabile analogica
        
            // The modes are read before the null check, so all four inputs must exist even when
            // the method returns early.
            bool input1IsAnalogue = SignalInput1.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;
            bool input2IsAnalogue = SignalInput2.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;
            bool input3IsAnalogue = SignalInput3.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;
            bool input4IsAnalogue = SignalInput4.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;

            OptionAnalogueSignal ch1 = SignalInput1.AnalogInfo;
            OptionAnalogueSignal ch2 = SignalInput2.AnalogInfo;
            OptionAnalogueSignal ch3 = SignalInput3.AnalogInfo;
            OptionAnalogueSignal ch4 = SignalInput4.AnalogInfo;

            // If any input lacks an analogue option, nothing is changed, not even the reset to the
            // defaults below.
            if (ch1 == null || ch2 == null || ch3 == null || ch4 == null)
            {
                return;
            }

            // Every call starts from the fixed layout 0, 2, 4, 6, so the result never depends on
            // the previous call.
            ch1.ReadAddress = 0;
            ch2.ReadAddress = 2;
            ch3.ReadAddress = 4;
            ch4.ReadAddress = 6;

            // next is the first free word address. Each packed counter takes it and moves it on by
            // 2.
            int next = 0;
            // When people counting is on for channels 1 and 2, neither of them is packed here,
            // even in pulse mode; the checks below place them.
            if (input1IsAnalogue && (!OptionWireless.CountingPeopleEnabledOnCh1Ch2))
            {
                ch1.ReadAddress = next;
                next += 2;
            }

            if (input2IsAnalogue && (!OptionWireless.CountingPeopleEnabledOnCh1Ch2))
            {
                ch2.ReadAddress = next;
                next += 2;
            }

            // Example: inputs 2 and 3 are in pulse mode with no people counting. Input 1 is
            // skipped, so ch2 = 0 and next = 2, then ch3 = 2 and next = 4.
            if (input3IsAnalogue && (!OptionWireless.CountingPeopleEnabledOnCh3Ch4))
            {
                ch3.ReadAddress = next;
                next += 2;
            }

            if (input4IsAnalogue && (!OptionWireless.CountingPeopleEnabledOnCh3Ch4))
            {
                ch4.ReadAddress = next;
                next += 2;
            }

            // With people counting on channels 1 and 2 and both inputs in pulse mode, ch1 is set
            // to 0 and ch2 keeps its default of 2, outside the packing sequence.
            if ((input1IsAnalogue && input2IsAnalogue) && OptionWireless.CountingPeopleEnabledOnCh1Ch2)
            {
                ch1.ReadAddress = 0;
            }

            if ((input3IsAnalogue && input4IsAnalogue) && OptionWireless.CountingPeopleEnabledOnCh3Ch4)
            {
                // Math.Max keeps ch3 at 2 or above. If inputs 1 and 2 were packed to 0 and 2, next
                // is 4 and ch3 = 4. If no counter was packed, next is 0 and ch3 = 2. In both cases
                // ch4 keeps its default of 6.
                ch3.ReadAddress = Math.Max(next, 2);
            }
        #endregion
        }

        #region specific module execute

        /// <summary>
        /// Only counter-reset requests are handled here. Every other request returns null.
        /// </summary>
        public override FENTATIA.Model.Interfaces.IResponse Execute(FENTATIA.Model.Interfaces.IRequest requestToExecute)
        {
            // Starts as null, so any request type not handled below returns null.
            Model.Interfaces.IResponse returnValue = null;
            // The is test also matches classes derived from the reset request.
            if (requestToExecute is FENTATIA.Model.Core.Requests.WiDupResetCounterSmartRawPacketRequest)
            {
                returnValue = GetResponse(requestToExecute as FENTATIA.Model.Core.Requests.WiDupResetCounterSmartRawPacketRequest);
            }
            return returnValue;
        }

        private WiDupResetCounterSmartRawPacketResponse GetResponse(FENTATIA.Model.Core.Requests.WiDupResetCounterSmartRawPacketRequest request)
        {
            // An object of another type becomes null through the as cast. The method then returns
            // null and builds no packet.
            WiDupResetCounterSmartRawPacketResponse returnValue = ReponseFactory.GetResponse(request) as WiDupResetCounterSmartRawPacketResponse;
            if (returnValue == null)
            {
                return null;
            }
            // The network address is cast to a byte, so only its low 8 bits reach the packet; for
            // example, 300 becomes 44.
            byte wirelessSubnetId = (byte)this.GetNetwork().NetworkAddress;
			
			// The request's signal id picks the input, and SignalId must hold a value because
			// .Value is read directly. Each input maps to one bit of the channel argument: 1, 2, 4
			// and 8 for inputs 1 to 4. If no input matches, the response is returned without a
			// reset command.
			if (SignalInput1.UId == request.SignalId.Value)
            {
				// The last argument adds the current revision to the sub-family; with the values
				// from OnInit this is 0x10 + 0x02 = 0x12.
				returnValue.ResetSHJWINS04xxx(wirelessSubnetId, 121, Convert.ToByte(this.AddressAsByte()), 1, Revision.TypeFamily, (byte)(Revision.TypeSubFamily + Revision.Current));
			}
			else if (SignalInput2.UId == request.SignalId.Value)
            {
				returnValue.ResetSHJWINS04xxx(wirelessSubnetId, 121, Convert.ToByte(this.AddressAsByte()), 2, Revision.TypeFamily, (byte)(Revision.TypeSubFamily + Revision.Current));
			}
			else if (SignalInput3.UId == request.SignalId.Value)
            {
				returnValue.ResetSHJWINS04xxx(wirelessSubnetId, 121, Convert.ToByte(this.AddressAsByte()), 4, Revision.TypeFamily, (byte)(Revision.TypeSubFamily + Revision.Current));
			}
			else if (SignalInput4.UId == request.SignalId.Value)
            {
				returnValue.ResetSHJWINS04xxx(wirelessSubnetId, 121, Convert.ToByte(this.AddressAsByte()), 8, Revision.TypeFamily, (byte)(Revision.TypeSubFamily + Revision.Current));
			}

			return returnValue;
        }
        #endregion
    }
}
