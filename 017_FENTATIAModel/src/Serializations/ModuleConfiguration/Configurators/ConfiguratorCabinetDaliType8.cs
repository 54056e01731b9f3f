/*
 * Builds the configuration commands for a DALI cabinet module. Its overrides of the Configurator
 * hooks produce the address command, one diagnostics table and one EEPROM table per compatible
 * firmware revision, and single-byte family, subfamily and minimum firmware commands. Static
 * helpers build a 68-byte ballast address table and a 30-byte per-ballast dimmer table, each only
 * for exact revision strings. GetSubModules renders each addressed ballast as a virtual module XML
 * block. A static dictionary of per-network maximum addresses is shared by all instances and
 * seeded by ResetMaxDaliAddress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using System.Collections;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    internal class ConfiguratorCabinetDaliType8 : Configurator
    {
        /// <summary>
        /// Clears the dictionary before adding, because Dictionary.Add throws on a duplicate key,
        /// so calling this twice would otherwise fail; it leaves exactly seven entries, Network_1
        /// to Network_7, each set to 249.
        /// </summary>
        public static void ResetMaxDaliAddress()
        {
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
        /// Composite format for String.Format with placeholders 0 to 7: unique id, MAC, subnet
        /// slot, module address, family, subfamily, minimum firmware revision and the EEPROM tables
        /// body. The diagnostics section is fixed text and takes no arguments. It contains no other
        /// braces, so String.Format accepts it.
        /// </summary>
        private const string formatVirtualModuleTxt = "" +
            "<module>\r\n" +
            "\t<unique_id>{0}</unique_id>\r\n" +
            "    <part_number>SB2DALI_VIRTUAL</part_number>\r\n" +
            "\t<mac_address>{1}</mac_address>\r\n" +
            "\t<subnet_slot>{2}</subnet_slot>\r\n" +
            "\t<module_address>{3}</module_address>\r\n" +
            "\t<module_family>{4}</module_family>\r\n" +
            "\t<module_subfamily>{5}</module_subfamily>\r\n" +
            "\t<module_min_fw_revision>{6}</module_min_fw_revision>\r\n" +
            "\t<eeprom_tables>\r\n        {7}\t\r\n\t</eeprom_tables>\r\n" +
            
            "			<diagnostics>\r\n" +
            "					<diagnostic_flag>\r\n" +
            "						<fw_revisions>0,1,2,3</fw_revisions>\r\n" +
            "						<error_bits>\r\n" +
            "							<error_bit>\r\n" +
            "								<ram_address>11</ram_address>\r\n" +
            "								<bit_num>0</bit_num>\r\n" +
            "								<name>dali_generic_error</name>\r\n" +
            "							</error_bit>\r\n" +
            "							<error_bit>\r\n" +
            "								<ram_address>11</ram_address>\r\n" +
            "								<bit_num>1</bit_num>\r\n" +
            "								<name>dali_lamp_failure</name>\r\n" +
            "							</error_bit>\r\n" +
            "						</error_bits>\r\n" +
            "					</diagnostic_flag>\r\n" +
            "\r\n" +
            "					<diagnostic_flag>\r\n" +
            "						<fw_revisions>4,5,6</fw_revisions>\r\n" +
            "						<error_bits>\r\n" +
            "							<error_bit>\r\n" +
            "								<ram_address>11</ram_address>\r\n" +
            "								<bit_num>0</bit_num>\r\n" +
            "								<name>dali_generic_error</name>\r\n" +
            "							</error_bit>\r\n" +
            "							<error_bit>\r\n" +
            "								<ram_address>11</ram_address>\r\n" +
            "								<bit_num>1</bit_num>\r\n" +
            "								<name>dali_lamp_failure</name>\r\n" +
            "							</error_bit>\r\n" +
            "							<error_bit>\r\n" +
            "								<ram_address>11</ram_address>\r\n" +
            "								<bit_num>3</bit_num>\r\n" +
            "								<name>dali_ballast_no_answer</name>\r\n" +
            "							</error_bit>\r\n" +
            "						</error_bits>\r\n" +
            "					</diagnostic_flag>\r\n" +
        "      </diagnostics>\r\n" +
            
            
            
            "</module>";

        /// <summary>
        /// Static and mutable, so every configurator instance and every caller share one set of
        /// values until ResetMaxDaliAddress rebuilds it.
        /// </summary>
        public static Dictionary<string, int> MaxDaliSubModuleAddress = new Dictionary<string, int>();

        public ConfiguratorCabinetDaliType8(Core.Module mod)
            : base(mod)
        {
        }

        protected override void OnGenerateSetAddressCommands()
        {
            // Builds one address command from the module's address byte and its three SIN bytes,
            // low, medium and high.
            var cmd = new Cmd_S1();

            cmd.Address = Module.AddressAsByte();
            cmd.MacA = Module.SinLow;
            cmd.MacB = Module.SinMed;
            cmd.MacC = Module.SinHigh;
            this.CommandsConfigureAddress.Add(cmd);
        }

        protected override void OnGenerateDiagnosticsCommands()
        {
            // Builds one diagnostics table per compatible firmware revision string, each from the
            // same internal signals.
            foreach (var rev in Module.Revision.Compatibility)
            {
                var cmd = new CommandDiagnosticsTable();
                cmd.FwRevision = rev;

                foreach (var s in Module.ProvidedSignals[SignalDirections.Internal])
                {
                    if (s is ISignalDiagnosable)
                    {
                        var sDiag = s as ISignalDiagnosable;
                        // Only signals whose diagnostic is a DiagnosticInfoDigitalModule add a
                        // bit; the error type comes from the helper, based on the signal's current
                        // work mode.
                        if (sDiag.Diagnostic is DiagnosticInfoDigitalModule)
                        {
                            DiagnosticInfoDigitalModule.ErrorsType? tmpErrorType = Helpers.DiagnosticNameHelper.GetInstance().GetDiagnosticErrorTypeByCurrentWorkMode(s);
                            DiagnosticInfoDigitalModule tmpDiagnostic = (sDiag.Diagnostic as DiagnosticInfoDigitalModule);
                            // A dali_ballast_no_answer bit goes only into the table for revision
                            // "4". With revisions "3", "4" and "5", only the "4" table gets it. A
                            // null type becomes default(ErrorsType), both for this check and for
                            // the name that is stored.
                            if (tmpErrorType.GetValueOrDefault() != DiagnosticInfoDigitalModule.ErrorsType.dali_ballast_no_answer || rev.Equals("4"))
                            {
                                cmd.ErrorBits.Add(new ErrorBit(tmpDiagnostic.MemoryStartAddress, tmpDiagnostic.BitValue, tmpErrorType.GetValueOrDefault()));
                            }
                        }
                    }
                }
                this.CommandsDiagnosticsTables.Add(cmd);
            }
        }

        protected override void OnGenerateEepromTablesCommands()
        {
            // Walks the compatible revisions by index, so each EEPROM table is paired with the
            // revision at the same position.
            for (int i = 0; i <= Module.Revision.Compatibility.Count - 1; i++)
            {
                var cmd = new CommandEepromTable();
                cmd.Consumption = GenerateConsumption(Module.Revision.Compatibility[i], Module);
                
                List<ICommand> cmdTmp = new List<ICommand>();
                
                // Asks the EEPROM manager for the stored table of this module UId and revision.
                // The as-cast gives null when the reply is not the expected response type.
                var tokenResponse = EepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as GetModule2AEepromFromRevisionTokenResponse;

                if (tokenResponse != null)
                {
                    // Turns the response's hex text into bytes and copies them into a frame of the
                    // same length.
                    byte[] cmdHex = StringToByteArray(tokenResponse.Response.Eeprom);
                    var cmdBase = new CommandBase(AvailableCommands.None, cmdHex.Length);
                    int index = 0;

                    foreach (byte c in cmdHex)
                    {
                        if (cmdBase.CommandFrame.Length > index)
                        {
                            cmdBase.CommandFrame[index] = c;
                        }
                        index++;
                    }
                    cmdTmp.Add(cmdBase);
                    cmd.EepromTable = cmdTmp;
                }


                // The revision and the table are recorded even when no response came back; in that
                // case the table's EepromTable is left as the command set it.
                cmd.FwRevision = Module.Revision.Compatibility[i];

                this.CommandsEEPromTables.Add(cmd);
            }
           
        }

        internal PNSB2DALIT8230 DaliModule
        {
            get
            {
                // Null when the module is not a PNSB2DALIT8230. Members that dereference this then
                // throw.
                return this.Module as PNSB2DALIT8230;
            }
        }

        private static string GenerateConsumption(string index, Core.Module module)
        {
            // Formats bus current and minimum voltage with the invariant culture, so the decimal
            // separator is always a dot; for example, 12.5 and 21 give "12.5mA:21V".
            return  module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) +
                    "mA:" +
                    module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) +
                    "V";
        }

        internal static IList<ICommand> Generate2AEepromTableCommand(string fwRevChange, Core.Module module)
        {
            // Returns an empty list unless the part number is SB2DALIT8230 and the revision string
            // is exactly "0,1,2,3,4,5"; any other spelling, such as added spaces, does not match.
            IList<ICommand> cmdTmp = new List<ICommand>();
            if (module.PartNumber == "SB2DALIT8230")
            {
                if (fwRevChange == "0,1,2,3,4,5")

                {
                    // Frame layout is 68 bytes: bytes 0 to 2 are the SIN bytes, byte 3 is the
                    // module address, and bytes 4 to 67 are 64 ballast slots.
                    var cmdBase64 = new CommandBase(AvailableCommands.None, 68);
                    cmdBase64.CommandFrame[0] = module.SinLow;
                    cmdBase64.CommandFrame[1] = module.SinMed;
                    cmdBase64.CommandFrame[2] = module.SinHigh;
                    cmdBase64.CommandFrame[3] = module.AddressAsByte();
                    var pSList = ((PNSB2DALIT8230)module).ProvidedSignals[Common.SignalDirections.Out].Where(s => s.UsedTimes > 0).ToList();
                    // Every slot starts at 0xFF, so ballasts with no compiled address keep 0xFF.
                    for (int j = 0; j < 64; j++)
                    {
                        cmdBase64.CommandFrame[4 + j] = 0xFF;
                    }
                    // Only output signals used at least once are considered. A signal with a
                    // ballast id of 0 or more and a non-null compiled address writes that address
                    // into slot 4 plus id; for example, id 2 and address 17 set frame byte 6 to
                    // 17.
                    for (int i = 0; i < pSList.Count; i++)
                    {
                        int index = SerializationSupport.GetBallastId(pSList[i]);
                        if (index >= 0)
                        {
                            var addr = pSList[i].GetCompiledDaliBallastAddress();
                            if (addr != null)
                            {
                                // Convert.ToByte throws OverflowException for addresses outside 0
                                // to 255.
                                cmdBase64.CommandFrame[4 + index] = Convert.ToByte((int)addr);
                            }
                        }
                    }
                    cmdTmp.Add(cmdBase64);
                }
            }
            return cmdTmp;

        }

        private static BitArray SetDimmerControlType(OptionDimmerModule tmpDimmerSetup)
        {

            // Bits 0 to 2 encode the load type, and the first true flag wins in the order RLC,
            // LED1, LED2, LED3. If none is set, the bits stay 000, the same as RLC.
            BitArray tmpBit = new BitArray(8);

            if (tmpDimmerSetup.LoadTypeRLC)
            {
                tmpBit[0] = false; tmpBit[1] = false; tmpBit[2] = false;
            }
            else if (tmpDimmerSetup.LoadTypeLED1)
            {
                tmpBit[0] = true; tmpBit[1] = false; tmpBit[2] = false;
            }
            else if (tmpDimmerSetup.LoadTypeLED2)
            {
                tmpBit[0] = false; tmpBit[1] = true; tmpBit[2] = false;
            }
            else if (tmpDimmerSetup.LoadTypeLED3)
            {
                tmpBit[0] = true; tmpBit[1] = true; tmpBit[2] = false;
            }
            // Bits 3 to 7 copy the protection, failure-state and scene permission flags one to
            // one.
            tmpBit[3] = tmpDimmerSetup.DisableHWProtection;
            tmpBit[4] = tmpDimmerSetup.Dim_Fail_StateAlwaysOn;
            tmpBit[5] = tmpDimmerSetup.Dim_Fail_StateAlwaysOff;
            tmpBit[6] = tmpDimmerSetup.DimPermitsChangeScene;
            tmpBit[7] = tmpDimmerSetup.DimPermitsSaveScene;


            return tmpBit;
        }

        protected override void OnGenerateModuleFamilyCommand()
        {
            // Frame of one byte holding the family code from the module revision; the two commands
            // that follow do the same for subfamily and minimum firmware revision.
            var cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.TypeFamily;
            this.CommandsModuleFamily.Add(cmd);
        }

        protected override void OnGenerateModuleSubFamilyCommand()
        {
            var cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.TypeSubFamily;
            this.CommandsModuleSubFamily.Add(cmd);
        }

        protected override void OnGenerateModuleMinFwRevisionCommand()
        {
            var cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.MinFwRevision;
            this.CommandsModuleMinFwRevision.Add(cmd);
        }

        private static byte ConvertToByte(BitArray bits)
        {
            // Rejects any BitArray that is not exactly 8 bits, since the single byte target could
            // not hold more.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            var bytes = new byte[1];
            // BitArray.CopyTo maps bit index 0 to the least significant bit. LED3 with
            // DimPermitsSaveScene sets bits 0, 1 and 7, which gives 0x83, or 131.
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        internal static IList<ICommand> GenerateSubEEPromTableCommand(string revFw, int subModuleAddress, ModuleSignal vDimmerOutSignal, ModuleSignal vDimmerIglassInterfaceOutSignal, OptionDimmerModule optionDimmer)
        {
            IList<ICommand> cmdTmp = new List<ICommand>();

            // Only the revision strings "0,1,2,3" and "4,5,6" produce a frame; any other string
            // returns an empty list.
            if (revFw == "0,1,2,3" || revFw == "4,5,6")
            {
                var cmdSubBase = new CommandBase(AvailableCommands.None, 30);

                // The SIN bytes come from the module that provides the dimmer output signal, not
                // from the sub-module address.
                var tmpModule = ((ModuleSignal)vDimmerOutSignal).Provider as Module;

                cmdSubBase.CommandFrame[0] = tmpModule.SinLow;
                cmdSubBase.CommandFrame[1] = tmpModule.SinMed;
                cmdSubBase.CommandFrame[2] = tmpModule.SinHigh;
                // Convert.ToByte throws OverflowException if the sub-module address is outside 0
                // to 255.
                cmdSubBase.CommandFrame[3] = Convert.ToByte(subModuleAddress);

                //To take into account preference dimmer channels
                ISignal sigL1 = vDimmerOutSignal.RelatedSignals[0];
                // The output signal needs at least five related signals; index 4 is written first,
                // to byte 4, and indexes 0 to 3 follow in bytes 5 to 8.
                ISignal sigL2 = vDimmerOutSignal.RelatedSignals[1];
                ISignal sigL3 = vDimmerOutSignal.RelatedSignals[2];
                ISignal sigL4 = vDimmerOutSignal.RelatedSignals[3];
                ISignal secL5 = vDimmerOutSignal.RelatedSignals[4];


                cmdSubBase.CommandFrame[4] = Configurator.GetDuplineChannel(secL5);
                cmdSubBase.CommandFrame[5] = Configurator.GetDuplineChannel(sigL1);
                cmdSubBase.CommandFrame[6] = Configurator.GetDuplineChannel(sigL2);
                cmdSubBase.CommandFrame[7] = Configurator.GetDuplineChannel(sigL3);
                cmdSubBase.CommandFrame[8] = Configurator.GetDuplineChannel(sigL4);
                


                var tmpControlType = SetDimmerControlType(optionDimmer);
                // Byte 9 is the packed load type and option flags from SetDimmerControlType.
                cmdSubBase.CommandFrame[9] = ConvertToByte(tmpControlType);
                // Bytes 10 to 19 hold start and stop speed pairs for S1 to S5, byte 20 the ramp
                // speed, and bytes 21 to 25 the scene defaults S1 to S5. Each is converted with
                // Convert.ToByte, so out-of-range values throw.
                cmdSubBase.CommandFrame[10] = Convert.ToByte(optionDimmer.DimStartSpeedS1);
                cmdSubBase.CommandFrame[11] = Convert.ToByte(optionDimmer.

                    DimStopSpeedS1);
                cmdSubBase.CommandFrame[12] = Convert.ToByte(optionDimmer.

                    DimStartSpeedS2);
                cmdSubBase.CommandFrame[13] = Convert.ToByte(optionDimmer.

                    DimStopSpeedS2);
                cmdSubBase.CommandFrame[14] = Convert.ToByte(optionDimmer.

                    DimStartSpeedS3);
                cmdSubBase.CommandFrame[15] = Convert.ToByte(optionDimmer.DimStopSpeedS3);

                cmdSubBase.CommandFrame[16] = Convert.ToByte(optionDimmer.DimStartSpeedS4);
                cmdSubBase.CommandFrame[17] = Convert.ToByte(optionDimmer.DimStopSpeedS4);

                cmdSubBase.CommandFrame[18] = Convert.ToByte(optionDimmer.DimStartSpeedS5);
                cmdSubBase.CommandFrame[19] = Convert.ToByte(optionDimmer.DimStopSpeedS5);

                cmdSubBase.CommandFrame[20] = Convert.ToByte(optionDimmer.RampSpeed);



                cmdSubBase.CommandFrame[21] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS1);
                cmdSubBase.CommandFrame[22] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS2);
                cmdSubBase.CommandFrame[23] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS3);
                cmdSubBase.CommandFrame[24] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS4);
                cmdSubBase.CommandFrame[25] = Convert.ToByte(optionDimmer.DimSceneDefaultValueS5);



                // Byte 26 holds the group of the dimmer output signal as a byte.
                cmdSubBase.CommandFrame[26] = vDimmerOutSignal.GetGroupAsByte();

                

                // A level of -1 is written as 0xFF; any other value must fit a byte. Byte 28
                // follows the same rule for the failure level.
                if (optionDimmer.PowerOnLevel == -1)
                {
                    cmdSubBase.CommandFrame[27] = 0xFF;
                }
                else
                {
                    cmdSubBase.CommandFrame[27] = Convert.ToByte(optionDimmer.PowerOnLevel);
                }
                

                if (optionDimmer.FailDaliLevel == -1)
                {
                    cmdSubBase.CommandFrame[28] = 0xFF;
                }
                else
                {
                    cmdSubBase.CommandFrame[28] = Convert.ToByte(optionDimmer.FailDaliLevel);
                }

                // The last byte, 29, holds the Dupline channel of the interface output signal.
                cmdSubBase.CommandFrame[29] = Configurator.GetDuplineChannel(vDimmerIglassInterfaceOutSignal);
                cmdTmp.Add(cmdSubBase);
            }
            return cmdTmp;
        }

        
        public string GetSubModules()
        {
            // Requires the module to be a PNSB2DALIT8230, since DaliModule is dereferenced
            // directly. Only output signals used at least once are rendered.
            var provSig = DaliModule.ProvidedSignals[SignalDirections.Out].Where(s => s.UsedTimes > 0).ToList();

            StringBuilder sbStr = new StringBuilder();
            StringBuilder familyTypeStr = new StringBuilder();
            StringBuilder subFamilyTypeStr = new StringBuilder();
            
            // Family and subfamily are written as two-digit lowercase hex; for example, family 10
            // becomes "0a".
            familyTypeStr.AppendFormat("{0:x2}", DaliModule.Revision.TypeFamily);
            subFamilyTypeStr.AppendFormat("{0:x2}", DaliModule.Revision.TypeSubFamily);

            foreach (var psModule in provSig.OfType<ModuleSignal>())
            {
                // Signals without a compiled ballast address produce no block; the address becomes
                // the virtual module's module_address.
                var index = psModule.GetCompiledDaliBallastAddress();
                if (index != null)
                {
                    var intValue = (int) index;

                    int subnetSlot = DaliModule.GetNetworkForSerialization();
                    var eept = string.Empty;

                    // BitConverter gives dash-separated hex, and the dashes are removed; bytes 0A,
                    // 1B, 2C give "0A1B2C".
                    var mac = BitConverter.ToString(DaliModule.SinAddress);
                    mac = mac.Replace("-", "");
                    // Each block is passed an empty EEPROM tables body and is followed by a line
                    // break. With no addressed ballasts, the result is an empty string.
                    sbStr.AppendLine(String.Format(formatVirtualModuleTxt, psModule.UId, mac, subnetSlot, intValue,
                                                   familyTypeStr, subFamilyTypeStr,
                                                   DaliModule.Revision.MinFwRevision,
                                                   eept));
                }
            }

            return sbStr.ToString();
        }
    }
}
