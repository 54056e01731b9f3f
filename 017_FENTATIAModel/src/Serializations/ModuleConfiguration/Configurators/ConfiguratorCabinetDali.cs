/*
 * Generates the configuration commands for a DALI cabinet module by filling the base
 * Configurator's command lists through its override hooks, and also renders XML text for one
 * virtual sub-module per addressed ballast output. The address, family, sub-family and
 * minimum-firmware hooks each add one command built from the module's own fields. The diagnostics
 * and EEPROM hooks add one command per string in Module.Revision.Compatibility, so both lists
 * follow that collection's order. The static builders produce either a 68-byte ballast-address
 * frame or a 30-byte dimmer frame per sub-module, and GetSubModules embeds the 30-byte frames into
 * the XML templates. A static dictionary of per-network maximum addresses is shared by every
 * instance and refilled by ResetMaxDaliAddress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Options;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators {
    /// <summary>
    /// Every override appends to a command list owned by the base Configurator, so each generated
    /// command reaches whatever the base class later does with those lists.
    /// </summary>
    class ConfiguratorCabinetDali : Configurator {
        public ConfiguratorCabinetDali(Module mod) : base(mod) { }

        protected override void OnGenerateSetAddressCommands() {
            Cmd_S1 s1Command = new Cmd_S1(); //address command
            s1Command.Address = Module.AddressAsByte();
            // The address command carries the module's bus address together with its three serial
            // bytes, placed low, medium and high into MacA, MacB and MacC.
            s1Command.MacA = this.Module.SinLow;
            s1Command.MacB = this.Module.SinMed;
            s1Command.MacC = this.Module.SinHigh;

            this.CommandsConfigureAddress.Add(s1Command);
        }

        protected override void OnGenerateDiagnosticsCommands() {
            // One diagnostics table is built for each compatibility string; with the entries
            // "0,1,2,3" and "4,5,6,7" the list receives two tables.
            foreach (string item in Module.Revision.Compatibility) {
                var command1A = new CommandDiagnosticsTable();
                command1A.FwRevision = item;

                // Only outgoing signals whose diagnostic info is a DiagnosticInfoDigitalModule
                // contribute error bits; every other signal is skipped.
                foreach (ISignal signal in Module.ProvidedSignals[SignalDirections.OUT_TO_SIGNAL]) {
                    if (signal is ISignalDiagnosable) {
                        ISignalDiagnosable toDiagnosable = signal as ISignalDiagnosable;

                        if (toDiagnosable.Diagnostic is DiagnosticInfoDigitalModule) {
                            // The error type is nullable, and GetValueOrDefault turns a missing
                            // type into the enum's default value, both for the filter below and
                            // for the ErrorBit that is stored.
                            var errorType = DiagnosticNameHelper.GetInstance().GetDiagnosticErrorTypeByCurrentWorkMode(signal);
                            var module = toDiagnosable.Diagnostic as DiagnosticInfoDigitalModule;

                            // The ballast-no-answer bit is only added for the revision entry "4,5,6,7";
                            // every other error type is added for every compatible revision.
                            if (errorType.GetValueOrDefault() != DiagnosticInfoDigitalModule.ErrorsType.dali_ballast_no_answer || item.Equals("4,5,6,7")) {
                                command1A.ErrorBits.Add(new ErrorBit(module.MemoryStartAddress, module.BitValue, errorType.GetValueOrDefault()));
                            }
                        }
                    }
                }

                this.CommandsDiagnosticsTables.Add(command1A);
            }
        }

        protected override void OnGenerateEepromTablesCommands() {
            // Each compatibility string yields one EEPROM table command, even when no EEPROM data
            // is found for it.
            for (int i = 0; i <= Module.Revision.Compatibility.Count - 1; i++) {
                CommandEepromTable command2A = new CommandEepromTable();
                command2A.Consumption = GenerateConsumption(Module.Revision.Compatibility[i], Module);
                var listSignalCommand = new List<ICommand>();

                // The lookup is keyed by the module's UId and the revision string; a null
                // response, or one of any other type, leaves EepromTable unset while Consumption
                // and FwRevision are still filled and the command is still added.
                var response = EepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as GetModule2AEepromFromRevisionTokenResponse;
                if (response != null) {
                    byte[] data = StringToByteArray(response.Response.Eeprom);

                    CommandBase commandBase = new CommandBase(AvailableCommands.None, data.Length);
                    int pos = 0;

                    // The bytes are copied in order into the frame, and any byte whose index lies
                    // past the frame's end is dropped rather than written.
                    foreach (byte dataByte in data) {
                        if (commandBase.CommandFrame.Length > pos) {
                            commandBase.CommandFrame[pos] = dataByte;
                        }
                        pos++;
                    }
                    listSignalCommand.Add(commandBase);
                    command2A.EepromTable = listSignalCommand;
                }
                command2A.FwRevision = Module.Revision.Compatibility[i];

                this.CommandsEEPromTables.Add(command2A);
            }
        }

        internal PNSB2DALI230 DaliModule { get { return Module as PNSB2DALI230; } }

        /// <summary>
        /// The index argument is not read, so every revision gets the same text; a consumption of
        /// 12 and a minimum voltage of 4.5 give "12mA:4.5V". The invariant culture keeps the
        /// decimal point whatever the machine's locale is.
        /// </summary>
        private static string GenerateConsumption(string index, Module module) {
            return module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:"
                + module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
        }

        /// <summary>
        /// Returns an empty list unless the part number is "SB2DALI230" and the revision is one of
        /// the two supported strings. Otherwise the single frame holds three serial bytes, the
        /// module address, and then 64 slots indexed by ballast id.
        /// </summary>
        internal static IList<ICommand> Generate2AEepromTableCommand(string fwRevChange, Module module) {
            IList<ICommand> listSignalCommand = new List<ICommand>();

            if (module.PartNumber == "SB2DALI230") {
                if (fwRevChange == "0,1,2,3" || fwRevChange == "4,5,6,7") {
                    CommandBase command2A = new CommandBase(AvailableCommands.None, 68);
                    command2A.CommandFrame[0] = module.SinLow;
                    command2A.CommandFrame[1] = module.SinMed;
                    command2A.CommandFrame[2] = module.SinHigh;
                    command2A.CommandFrame[3] = module.AddressAsByte();

                    // Only module-bound signals used at least once count as connected ballasts.
                    List<ISignal> ballastsConnected = (
                            ((module as PNSB2DALI230).ProvidedSignals[SignalDirections.OUT_TO_MODULE]).Where(s => s.UsedTimes > 0)
                        ).ToList();

                    // All 64 slots start at 255, so a slot keeps that value when no connected
                    // ballast writes an address into it.
                    for (int i = 0; i < 64; i++) {
                        command2A.CommandFrame[4 + i] = 255; // byte.MaxValue;
                    }

                    for (int i = 0; i < ballastsConnected.Count; i++) {
                        int id = SerializationSupport.GetBallastId(ballastsConnected[i]);
                        // A ballast with a negative id or without a compiled address leaves its
                        // slot at 255. For example, id 5 with address 12 sets frame byte 9 to 12.
                        // Convert.ToByte throws OverflowException for any address outside 0..255.
                        if (id >= 0) {
                            int? address = ModuleExtensions.GetCompiledDaliBallastAddress(ballastsConnected[i]);
                            if (address != null) {
                                command2A.CommandFrame[4 + id] = Convert.ToByte(address.Value);
                            }
                        }
                    }

                    listSignalCommand.Add(command2A);
                }
            }

            return listSignalCommand;
        }

        /// <summary>
        /// Shared by every instance of the class; its contents persist until ResetMaxDaliAddress
        /// replaces them.
        /// </summary>
        public static Dictionary<string, int> MaxDaliSubModuleAddress = new Dictionary<string, int>();

        public static void ResetMaxDaliAddress() {
            // Clearing first lets the method run repeatedly, because Dictionary.Add throws on a
            // key that is already present. After the call there are seven entries, Network_1 to
            // Network_7, each set to 249.
            MaxDaliSubModuleAddress.Clear();
            MaxDaliSubModuleAddress.Add("Network_1", 249);
            MaxDaliSubModuleAddress.Add("Network_2", 249);
            MaxDaliSubModuleAddress.Add("Network_3", 249);
            MaxDaliSubModuleAddress.Add("Network_4", 249);
            MaxDaliSubModuleAddress.Add("Network_5", 249);
            MaxDaliSubModuleAddress.Add("Network_6", 249);
            MaxDaliSubModuleAddress.Add("Network_7", 249);
        }

        /// <summary>
        /// Bits 0 and 1 encode the load type: RLC gives 00, LED1 sets bit 0, LED2 sets bit 1, LED3
        /// sets both. The first true flag in that order decides, and with no flag set both bits
        /// stay false, the same as RLC. Bit 2 is always false.
        /// </summary>
        private static BitArray SetDimmerControlType(OptionDimmerModule tmpDimmerSetup) {
            BitArray bits = new BitArray(8);
            if (tmpDimmerSetup.LoadTypeRLC) {
                bits[0] = false;
                bits[1] = false;
                bits[2] = false;
            } else if (tmpDimmerSetup.LoadTypeLED1) {
                bits[0] = true;
                bits[1] = false;
                bits[2] = false;
            }
            else if (tmpDimmerSetup.LoadTypeLED2) {
                bits[0] = false;
                bits[1] = true;
                bits[2] = false;
            }
            else if (tmpDimmerSetup.LoadTypeLED3) {
                bits[0] = true;
                bits[1] = true;
                bits[2] = false;
            }
            // Bits 3 to 7 copy five option flags one to one, regardless of the load type.
            bits[3] = tmpDimmerSetup.DisableHWProtection;
            bits[4] = tmpDimmerSetup.Dim_Fail_StateAlwaysOn;
            bits[5] = tmpDimmerSetup.Dim_Fail_StateAlwaysOff;
            bits[6] = tmpDimmerSetup.DimPermitsChangeScene;
            bits[7] = tmpDimmerSetup.DimPermitsSaveScene;

            return bits;
        }
        /// <summary>
        /// Placeholder {0} takes the revision string and {1} the EEPROM data; the consumption text
        /// and the all-zero write mask are fixed for every virtual module.
        /// </summary>
        private string formatVirtualModuleTableTxt =
              @"<eeprom_table>
			   <fw_revisions>{0}</fw_revisions>
			   <consumption>1mA:4.5V</consumption>
			   <eeprom_data>{1}</eeprom_data>
			   <write_mask>000000000000000000000000000000000000000000000000000000000000</write_mask>
		     </eeprom_table>";

        protected override void OnGenerateModuleFamilyCommand() {
            CommandBase familyCommand = new CommandBase(AvailableCommands.None, 1);
            // Family, sub-family and minimum firmware revision are each sent as a one-byte frame
            // copied from the module's revision data.
            familyCommand.CommandFrame[0] = this.Module.Revision.TypeFamily;
            this.CommandsModuleFamily.Add(familyCommand);
        }

        protected override void OnGenerateModuleSubFamilyCommand() {
            CommandBase subFamilyCommand = new CommandBase(AvailableCommands.None, 1);
            subFamilyCommand.CommandFrame[0] = this.Module.Revision.TypeSubFamily;
            this.CommandsModuleSubFamily.Add(subFamilyCommand);
        }

        protected override void OnGenerateModuleMinFwRevisionCommand() {
            CommandBase minFwRevisionCommand = new CommandBase(AvailableCommands.None, 1);
            minFwRevisionCommand.CommandFrame[0] = this.Module.Revision.MinFwRevision;
            this.CommandsModuleMinFwRevision.Add(minFwRevisionCommand);
        }

        /// <summary>
        /// Placeholders {0} to {7} are filled by GetSubModules; the diagnostics section is fixed
        /// text and does not depend on the module's signals.
        /// </summary>
        const string formatVirtualModuleTxt =
@"<module>
	<unique_id>{0}</unique_id>
    <part_number>SB2DALI_VIRTUAL</part_number>
	<mac_address>{1}</mac_address>
	<subnet_slot>{2}</subnet_slot>
	<module_address>{3}</module_address>
	<module_family>{4}</module_family>
	<module_subfamily>{5}</module_subfamily>
	<module_min_fw_revision>{6}</module_min_fw_revision>
	<eeprom_tables>
        {7}	
	</eeprom_tables>
			<diagnostics>
					<diagnostic_flag>
						<fw_revisions>0,1,2,3</fw_revisions>
						<error_bits>
							<error_bit>
								<ram_address>11</ram_address>
								<bit_num>0</bit_num>
								<name>dali_generic_error</name>
							</error_bit>
							<error_bit>
								<ram_address>11</ram_address>
								<bit_num>1</bit_num>
								<name>dali_lamp_failure</name>
							</error_bit>
						</error_bits>
					</diagnostic_flag>

					<diagnostic_flag>
						<fw_revisions>4,5,6,7</fw_revisions>
						<error_bits>
							<error_bit>
								<ram_address>11</ram_address>
								<bit_num>0</bit_num>
								<name>dali_generic_error</name>
							</error_bit>
							<error_bit>
								<ram_address>11</ram_address>
								<bit_num>1</bit_num>
								<name>dali_lamp_failure</name>
							</error_bit>
							<error_bit>
								<ram_address>11</ram_address>
								<bit_num>3</bit_num>
								<name>dali_ballast_no_answer</name>
							</error_bit>
						</error_bits>
					</diagnostic_flag>
      </diagnostics>
</module>";

        /// <summary>
        /// Throws ArgumentException unless exactly 8 bits are given. BitArray.CopyTo packs bit 0
        /// into the least significant position, so bits 0 and 3 set give 0x09.
        /// </summary>
        private static byte ConvertToByte(BitArray bits) {
            if (bits.Count != 8) {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// Returns an empty list for any revision other than the two supported strings; otherwise
        /// one 30-byte frame describes a single dimmer sub-module.
        /// </summary>
        internal static IList<ICommand> GenerateSubEEPromTableCommand(string revFw, int subModuleAddress, 
            ModuleSignal vDimmerOutSignal, ModuleSignal vDimmerIglassInterfaceOutSignal, 
            OptionDimmerModule optionDimmer) {
            IList<ICommand> listSignalCommand = new List<ICommand>();

            if (revFw == "0,1,2,3" || revFw == "4,5,6,7") {
                CommandBase command2A = new CommandBase(AvailableCommands.None, 30);

                // The serial bytes come from the module that provides the dimmer signal, while
                // byte 3 holds the sub-module address; Convert.ToByte throws when that address is
                // above 255.
                Module parentDaliMod = vDimmerOutSignal.Provider as Module;

                command2A.CommandFrame[0] = parentDaliMod.SinLow;
                command2A.CommandFrame[1] = parentDaliMod.SinMed;
                command2A.CommandFrame[2] = parentDaliMod.SinHigh;
                command2A.CommandFrame[3] = Convert.ToByte(subModuleAddress);

                // The related signals are read by position, so the dimmer signal must carry at
                // least five of them: four outputs at indexes 0 to 3 and the ballast release at
                // index 4.
                ISignal b1Output = vDimmerOutSignal.RelatedSignals[0];
                ISignal b2Output = vDimmerOutSignal.RelatedSignals[1];
                ISignal b3Output = vDimmerOutSignal.RelatedSignals[2];
                ISignal b4Output = vDimmerOutSignal.RelatedSignals[3];

                ISignal b1BallastRelease = vDimmerOutSignal.RelatedSignals[4];

                // The ballast-release channel takes byte 4, ahead of the four output channels in
                // bytes 5 to 8.
                command2A.CommandFrame[4] = Configurator.GetDuplineChannel(b1BallastRelease);
                command2A.CommandFrame[5] = Configurator.GetDuplineChannel(b1Output);
                command2A.CommandFrame[6] = Configurator.GetDuplineChannel(b2Output);
                command2A.CommandFrame[7] = Configurator.GetDuplineChannel(b3Output);
                command2A.CommandFrame[8] = Configurator.GetDuplineChannel(b4Output);

                BitArray controlType = SetDimmerControlType(optionDimmer);
                // Byte 9 packs the load type and the five option flags; see SetDimmerControlType
                // for the bit layout.
                command2A.CommandFrame[9] = ConvertToByte(controlType);

                // Bytes 10 to 19 hold start and stop speeds in pairs for S1 to S5; Convert.ToByte
                // throws OverflowException on any value outside 0..255.
                command2A.CommandFrame[10] = Convert.ToByte(optionDimmer.DimStartSpeedS1);
                command2A.CommandFrame[11] = Convert.ToByte(optionDimmer.DimStopSpeedS1);
                command2A.CommandFrame[12] = Convert.ToByte(optionDimmer.DimStartSpeedS2);
                command2A.CommandFrame[13] = Convert.ToByte(optionDimmer.DimStopSpeedS2);
                command2A.CommandFrame[14] = Convert.ToByte(optionDimmer.DimStartSpeedS3);
                command2A.CommandFrame[15] = Convert.ToByte(optionDimmer.DimStopSpeedS3);
                command2A.CommandFrame[16] = Convert.ToByte(optionDimmer.DimStartSpeedS4);
                command2A.CommandFrame[17] = Convert.ToByte(optionDimmer.DimStopSpeedS4);
                command2A.CommandFrame[18] = Convert.ToByte(optionDimmer.DimStartSpeedS5);
                command2A.CommandFrame[19] = Convert.ToByte(optionDimmer.DimStopSpeedS5);

                // Byte 20 holds the ramp speed and bytes 21 to 25 the default scene values for S1
                // to S5.
                command2A.CommandFrame[20] = Convert.ToByte(optionDimmer.RampSpeed);
                command2A.CommandFrame[21] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS1);
                command2A.CommandFrame[22] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS2);
                command2A.CommandFrame[23] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS3);
                command2A.CommandFrame[24] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS4);
                command2A.CommandFrame[25] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS5);

                command2A.CommandFrame[26] = vDimmerOutSignal.GetGroupAsByte();

                // A value of -1 is written as 255; any other value must fit in a byte or
                // Convert.ToByte throws. Byte 28 follows the same rule.
                if (optionDimmer.PowerOnLevel == -1)
                    command2A.CommandFrame[27] = 255; // byte.MaxValue
                else
                    command2A.CommandFrame[27] = Convert.ToByte(optionDimmer.PowerOnLevel);

                if (optionDimmer.FailDaliLevel == -1)
                    command2A.CommandFrame[28] = 255;
                else
                    command2A.CommandFrame[28] = Convert.ToByte(optionDimmer.FailDaliLevel);


                // The final byte, index 29, holds the channel of the separate interface signal
                // passed in by the caller.
                command2A.CommandFrame[29] = Configurator.GetDuplineChannel(vDimmerIglassInterfaceOutSignal);

                listSignalCommand.Add(command2A);

            }

            return listSignalCommand;
        }

        /// <summary>
        /// Emits one XML module block for each used module-bound ModuleSignal that has a compiled
        /// ballast address; signals without an address produce no text.
        /// </summary>
        public string GetSubModules() {
            var ballastList = (
                            (this.DaliModule.ProvidedSignals[SignalDirections.OUT_TO_MODULE]).Where(s => s.UsedTimes > 0)
                       ).ToList();

            StringBuilder sb = new StringBuilder();
            StringBuilder fF = new StringBuilder();
            StringBuilder sF = new StringBuilder();

            // Family and sub-family are written as two lowercase hex digits, so a value of 10
            // becomes "0a".
            fF.AppendFormat("{0:x2}", DaliModule.Revision.TypeFamily);
            sF.AppendFormat("{0:x2}", DaliModule.Revision.TypeSubFamily);

            foreach (ModuleSignal dimOutput in ballastList.OfType<ModuleSignal>()) {
                int? ballastAddress = dimOutput.GetCompiledDaliBallastAddress();

                if (ballastAddress == null)
                    continue;

                int subModuleAddress = ballastAddress.Value;
                int networkNumber = SerializationSupport.GetNetworkForSerialization(DaliModule);
                
                string strTableEEprom = string.Empty;

                // Each compatibility string adds one eeprom_table entry, followed by a newline,
                // containing that revision's 30-byte frame.
                foreach (string item in this.DaliModule.Revision.Compatibility) {
                    IList<ICommand> listSignalCommand = GenerateSubEEPromTableCommand(item, subModuleAddress, dimOutput, DaliModule.OnGetIglassSignal(dimOutput), DaliModule.OnGetDimmerProperty(dimOutput));
                    strTableEEprom += string.Format(formatVirtualModuleTableTxt, item, GetCommandToString(listSignalCommand)) + Environment.NewLine;
                }

                // BitConverter renders the serial bytes as, for example, "01-A2-FF"; removing the
                // dashes leaves "01A2FF" for the mac_address element.
                string sinAddr = BitConverter.ToString(DaliModule.SinAddress);
                sinAddr = sinAddr.Replace("-", "");

                // The StringBuilders fF and sF are formatted through their ToString output, and
                // the sub-module address fills the module_address element.
                sb.AppendLine(string.Format(formatVirtualModuleTxt,
                            new object[]{
                            dimOutput.UId,
                            sinAddr, networkNumber, subModuleAddress,
                            fF, sF,
                            DaliModule.Revision.MinFwRevision, strTableEEprom
                            }
                        ));
            }


            return sb.ToString();
        }
    }
}
