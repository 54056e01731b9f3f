/*
 * Builds the configuration command frames for decentral bus modules from the settings held on a
 * Module. Each overridden generate hook appends frames to a command list inherited from
 * Configurator: the address command, one EEPROM table entry per compatible firmware revision (the
 * EEPROM bytes come from EepromManager), and one-byte family, subfamily and minimum-firmware
 * frames. The static Generate2AEepromTableCommand builds EEPROM frames locally instead, switching
 * on the part number and then on the revision string. Its frames start with the three Sin bytes
 * and the bus address, followed by Dupline channel bytes and per-signal configuration bytes. Those
 * configuration bytes come from the bit helpers at the end, which pack a signal's mode, normality
 * and filter options into an 8-bit BitArray that ConvertToByte turns into a single byte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Management.ModulesEEprom;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    /// <summary>
    /// Members used here but not declared here, such as Module, the Commands lists,
    /// StringToByteArray, GetDuplineChannel and DEFAULTBYTEVALUE, come from the Configurator base
    /// hierarchy. The hooks below only fill those lists and send nothing themselves.
    /// </summary>
    internal class ConfiguratorDecentral : Configurator
    {
        /// <summary>
        /// Allocates a new instance of <see cref="ConfiguratorDecentral"/> class.
        /// </summary>
        /// <param name="mod"> The module.</param>
        public ConfiguratorDecentral(Module mod)
            : base(mod)
        {
        }

        /// <summary>
        /// Generates command as byte array frame and add it to the list of configurations to pass to the serial driver.
        /// </summary>
        protected override void OnGenerateSetAddressCommands()
        {
            // The address command carries the module's bus address plus its three Sin bytes,
            // mapped in order low, medium, high to MacA, MacB and MacC. Keeping that order matters
            // because the same three bytes appear as bytes 0 to 2 of every EEPROM frame built
            // further down.
            var command = new Cmd_S1
                              {
                                  Address = Module.AddressAsByte(),
                                  MacA = Module.SinLow,
                                  MacB = Module.SinMed,
                                  MacC = Module.SinHigh
                              };

            // Exactly one address command is appended per call, so calling the hook twice leaves
            // two identical entries in the list.
            this.CommandsConfigureAddress.Add(command);
        }

        /// <summary>
        /// Returns the bus current followed by "mA:", then the minimum voltage followed by "V".
        /// Both numbers are formatted with the invariant culture, so the decimal separator is
        /// always a dot whatever the machine locale; for example, a current of 20 and a voltage of
        /// 19.5 give "20mA:19.5V".
        /// </summary>
        private static string GenerateConsumption(string index, Module module)
        {
            string result = "";
            // The revision text is compared as an exact string, but both branches build the same
            // text, so the value of index does not change the returned string.
            if (index == "0,1")
            {
                result = module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture)
                         + "mA:" + module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else
            {
                result = module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture)
                         + "mA:" + module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            return result;
        }
        
        /// <summary>
        /// Generates command as byte array frame and add it to the list of configurations to pass to the serial driver.
        /// </summary>
        protected override void OnGenerateEepromTablesCommands()
        {
            // Combine in a sigle structure the commands to send to the module. One that has consumption and other that contains EEPROM data
            for (int i = 0; i <= Module.Revision.Compatibility.Count - 1; i++)
            {
                // One CommandEepromTable is built for each entry of Module.Revision.Compatibility,
                // in list order. An empty compatibility list runs the loop zero times and adds no
                // tables.
                var result = new CommandEepromTable();
                // The consumption text is computed before the EEPROM lookup, so every table
                // carries it even when the lookup below returns nothing.
                result.Consumption = ConfiguratorDecentral.GenerateConsumption(Module.Revision.Compatibility[i], Module);
                IList<ICommand> eepromData = new List<ICommand>();

                // The request is keyed by the module's UId and the current revision string. The
                // as-cast yields null when the manager returns nothing or a response of another
                // type; in that case the table is still added below, with its FwRevision set but
                // without an EepromTable assigned here.
                var response = EepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as Model.Management.ModulesEEprom.Tokens.Response.GetModule2AEepromFromRevisionTokenResponse;
                if (response != null)
                {
                    // The response's Eeprom text is turned into bytes by the base helper, and the
                    // command frame is created with a size equal to that byte count.
                    var EepromData = Configurator.StringToByteArray(response.Response.Eeprom);
                    var eepromCommand = new CommandBase(AvailableCommands.None, EepromData.Length);
                    var eepromActLength = 0;
                    // The bytes are copied one by one. The length check keeps each write inside
                    // the frame, while the counter advances on every byte whether or not it was
                    // written.
                    foreach (var eepromByte in EepromData)
                    {
                        if (eepromCommand.CommandFrame.Length > eepromActLength)
                        {
                            eepromCommand.CommandFrame[eepromActLength] = eepromByte;
                        }
                        eepromActLength++;
                    }

                    // The EEPROM table is a list holding this single command, tagged
                    // AvailableCommands.None because it is raw data rather than a named bus
                    // command.
                    eepromData.Add(eepromCommand);
                    result.EepromTable = eepromData;
                }
                // FwRevision is set outside the null check, so a table for a revision without
                // EEPROM data can still be told apart by its revision string.
                result.FwRevision = Module.Revision.Compatibility[i];
                this.CommandsEEPromTables.Add(result);
            }
        }

        /// <summary>
        /// Generates command as byte array frame and add it to the list of configurations to pass to the serial driver.
        /// </summary>
        protected override void OnGenerateModuleFamilyCommand()
        {
            // The family frame is one byte long and holds only Revision.TypeFamily.
            var command = new CommandBase(AvailableCommands.None, 1);
            command.CommandFrame[0] = Module.Revision.TypeFamily;
            this.CommandsModuleFamily.Add(command);
        }

        /// <summary>
        /// Generates command as byte array frame and add it to the list of configurations to pass to the serial driver.
        /// </summary>
        protected override void OnGenerateModuleSubFamilyCommand()
        {
            // Same one-byte layout as the family frame, carrying Revision.TypeSubFamily instead.
            var command = new CommandBase(AvailableCommands.None, 1);
            command.CommandFrame[0] = Module.Revision.TypeSubFamily;
            this.CommandsModuleSubFamily.Add(command);
        }

        /// <summary>
        /// Maps a data width to its size in bytes, as text: Byte gives "1", Word "2", DWord "4" and
        /// QWord "8". Any other enum value falls to the default branch and returns the empty
        /// string.
        /// </summary>
        private string GetDiagnosticSignalLenght(Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength dataLength)
        {
            string result = "";
            switch (dataLength)
            {
                case Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.Byte:
                    result = "1";
                    break;
                case Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.Word:
                    result = "2";
                    break;
                case Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.DWord:
                    result = "4";
                    break;
                case Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.QWord:
                    result = "8";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Generates command as byte array frame and add it to the list of configurations to pass to the serial driver.
        /// </summary>
        protected override void OnGenerateModuleMinFwRevisionCommand()
        {
            // One-byte frame holding Revision.MinFwRevision, appended to its own list in the same
            // way as the family frames.
            var command = new CommandBase(AvailableCommands.None, 1);
            command.CommandFrame[0] = Module.Revision.MinFwRevision;
            this.CommandsModuleMinFwRevision.Add(command);
        }

        /// <summary>
        /// Returns true only when Properties exists, contains Module_WhiteGuideLight, and that
        /// option's CurrentValue is true. Short-circuit evaluation means a null dictionary or a
        /// missing key gives false without any indexing. The stored option must be an
        /// OptionSingleValued&lt;bool&gt;, because the as-cast result is read without a null check.
        /// </summary>
        private bool getModuleBackLight(Module Module)
        {
            return Module.Properties != null
                   && Module.Properties.ContainsKey(OptionFamilies.Module_WhiteGuideLight)
                   && ((Module.Properties[OptionFamilies.Module_WhiteGuideLight] as OptionSingleValued<bool>).CurrentValue);
        }



        /// <summary>
        /// Generates the EEPROM table commands for the given firmware revision.
        /// </summary>
        internal static IList<ICommand> Generate2AEepromTableCommand(string fwRevChange, Module module)
        {
            // The returned list holds at most one frame. A part number missing from the switch, or
            // a revision string that does not exactly match the one listed for that part, returns
            // an empty list; for example, BDB_IOCP8_U with "0,1" gives nothing, because only
            // "0,1,2" is handled for it.
            IList<ICommand> commands = new List<ICommand>();
            var PartNumberChange = module.PartNumber;
            // Part numbers are matched as exact, case-sensitive strings, and several cases share
            // one body through fall-through labels.
            switch (PartNumberChange)
            {
                case "BDB_IOCP8_U":
                case "BDB_IOCP8A_U":
                    if (fwRevChange == "0,1,2")
                    {
                        // BDB_IOCP8 layout, 20 bytes: bytes 0-2 are the Sin bytes, byte 3 the
                        // address, bytes 4-7 the first four input channels, bytes 8-11 the first
                        // four output channels, bytes 12-15 the input configuration bytes and
                        // bytes 16-19 zero. At least four inputs and four outputs must exist in
                        // ProvidedSignals, or the indexing throws.
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                        command0.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][1]);
                        command0.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][2]);
                        command0.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][3]);

                        // Each of the first four inputs gets one configuration byte from
                        // getPropertisForBDB_IOCP8. The call written as bitArray.ConvertToByte()
                        // resolves to an extension method, not to the private ConvertToByte below,
                        // which takes its BitArray as an ordinary argument.
                        for (var i = 0; i < 4; i++)
                        {
                            BitArray bitArray = new BitArray(8);
                            bitArray = getPropertisForBDB_IOCP8(i, module);
                            command0.CommandFrame[12 + i] = bitArray.ConvertToByte();
                        }

                        // The tail bytes are written as zero explicitly, so they do not depend on
                        // how the frame was first filled.
                        command0.CommandFrame[16] = 0;
                        command0.CommandFrame[17] = 0;
                        command0.CommandFrame[18] = 0;
                        command0.CommandFrame[19] = 0;

                        commands.Add(command0);
                    }
                    break;
                case "BDB_INCON4_U":
                    if (fwRevChange == "0,1,2")
                    {
                        // Same layout as BDB_IOCP8 except that no output signals are read: bytes
                        // 8-11 get DEFAULTBYTEVALUE instead of output channels. Only four inputs
                        // are needed here.
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = DEFAULTBYTEVALUE;
                        command0.CommandFrame[9] = DEFAULTBYTEVALUE;
                        command0.CommandFrame[10] = DEFAULTBYTEVALUE;
                        command0.CommandFrame[11] = DEFAULTBYTEVALUE;

                        // The input configuration bytes reuse the BDB_IOCP8 bit helper, so the
                        // mode, normality and filter encoding is the same as for that part.
                        for (var i = 0; i < 4; i++)
                        {
                            BitArray bitArray = new BitArray(8);
                            bitArray = getPropertisForBDB_IOCP8(i, module);
                            command0.CommandFrame[12 + i] = bitArray.ConvertToByte();
                        }

                        command0.CommandFrame[16] = 0;
                        command0.CommandFrame[17] = 0;
                        command0.CommandFrame[18] = 0;
                        command0.CommandFrame[19] = 0;

                        commands.Add(command0);
                    }
                    break;
                case "BDB_INCON8_U":
                    if (fwRevChange == "0,1,2")
                    {
                        // BDB_INCON8 uses all 20 bytes for inputs: bytes 4-11 hold eight input
                        // channels and bytes 12-19 hold eight configuration bytes, so there is no
                        // zero tail. Eight inputs must exist in ProvidedSignals.
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][4]);
                        command0.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][5]);
                        command0.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][6]);
                        command0.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][7]);

                        // Eight iterations write bytes 12 to 19, which are the last bytes of the
                        // frame.
                        for (var i = 0; i < 8; i++)
                        {
                            BitArray bitArray = new BitArray(8);
                            bitArray = getPropertisForBDB_IOCP8(i, module);
                            command0.CommandFrame[12 + i] = bitArray.ConvertToByte();
                        }

                        commands.Add(command0);
                    }
                    break;
                case "BDD_INCON4_U":
                    if (fwRevChange == "0,1,2")
                    {
                        // BDD_INCON4 carries four input channels plus a single output channel at
                        // byte 8, with bytes 9-11 set to DEFAULTBYTEVALUE. At least one output
                        // must exist.
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                        command0.CommandFrame[9] = DEFAULTBYTEVALUE;
                        command0.CommandFrame[10] = DEFAULTBYTEVALUE;
                        command0.CommandFrame[11] = DEFAULTBYTEVALUE;

                        for (var i = 0; i < 4; i++)
                        {
                            BitArray bitArray = new BitArray(8);
                            bitArray = getPropertisForBDB_IOCP8(i, module);
                            command0.CommandFrame[12 + i] = bitArray.ConvertToByte();
                        }

                        command0.CommandFrame[16] = 0;
                        command0.CommandFrame[17] = 0;
                        command0.CommandFrame[18] = 0;
                        command0.CommandFrame[19] = 0;

                        commands.Add(command0);
                    }
                    break;
                case "TRISORTER":
                    if (fwRevChange == "0,1")
                    {
                        // TRISORTER uses a 15-byte frame for revision "0,1" only: the header, then
                        // four inputs at bytes 4-7 and seven outputs at bytes 8-14. No
                        // configuration bytes follow, and seven outputs must exist.
                        var command0 = new CommandBase(AvailableCommands.None, 15);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                        command0.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][1]);
                        command0.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][2]);
                        command0.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][3]);
                        command0.CommandFrame[12] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][4]);
                        command0.CommandFrame[13] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][5]);
                        command0.CommandFrame[14] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][6]);
                        commands.Add(command0);
                    }
                    break;
                case "SHPINA224":
                    if (fwRevChange == "0,1,2")
                    {
                        // SHPINA224 sends only the 4-byte header (three Sin bytes and the
                        // address), and only for revision "0,1,2".
                        var command0 = new CommandBase(AvailableCommands.None, 4);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        commands.Add(command0);
                    }
                    break;
                case "SHPINT1P1":
                case "SHPINV324":
                case "SHPINV2T1P124":
                    if (fwRevChange == "0,1")
                    {
                        // These three part numbers share the same header-only 4-byte frame, but
                        // for revision "0,1" instead of "0,1,2".
                        var command0 = new CommandBase(AvailableCommands.None, 4);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        commands.Add(command0);
                    }
                    break;
                case "BDA_INVOL_U":
                    if (fwRevChange == "0,1")
                    {
                        // BDA_INVOL_U adds one input channel after the header, giving a 5-byte
                        // frame.
                        var command0 = new CommandBase(AvailableCommands.None, 5);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();

                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);

                        commands.Add(command0);
                    }
                    break;
                case "SHPOUTV224":
                    if (fwRevChange == "0,1")
                    {
                        // SHPOUTV224 layout, 20 bytes: header, two 16-bit fail-state values at
                        // bytes 4-7, output group bytes at 8-9, then a fixed sequence at 10-19.
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();

                        // The Module_Analogue_Out_FailState property must be present and must be
                        // an OptionAnalogueOutFailState, because the as-cast result is read
                        // without a null check.
                        OptionAnalogueOutFailState analogueOutFailState = module.Properties[OptionFamilies.Module_Analogue_Out_FailState] as OptionAnalogueOutFailState;
                        // Each fail-state value is scaled by 100, and the int cast truncates
                        // toward zero; for example, 5.5 gives 550 and 12.345 gives 1234.
                        int comandCh1 = (int)(analogueOutFailState.FailStateCh1 * 100);
                        int comandCh2 = (int)(analogueOutFailState.FailStateCh2 * 100);

                        // Each value is stored little-endian, low byte first. For example, 550 is
                        // 0x0226, so byte 4 becomes 0x26 and byte 5 becomes 0x02; anything above
                        // 65535 loses its higher bits.
                        command0.CommandFrame[4] = (byte)(comandCh1 & 0xFF);
                        command0.CommandFrame[5] = (byte)((comandCh1 >> 8) & 0xFF);
                        command0.CommandFrame[6] = (byte)(comandCh2 & 0xFF);
                        command0.CommandFrame[7] = (byte)((comandCh2 >> 8) & 0xFF);

                        // Bytes 8 and 9 hold the group byte of the first and second outputs, not a
                        // Dupline channel.
                        command0.CommandFrame[8] = module.ProvidedSignals[SignalDirections.Out][0].GetGroupAsByte();
                        command0.CommandFrame[9] = module.ProvidedSignals[SignalDirections.Out][1].GetGroupAsByte();
                        // Bytes 10-19 are the constants 10, 30, 50, 70, 90 written twice. They do
                        // not depend on any module setting.
                        command0.CommandFrame[10] = System.Convert.ToByte(10);
                        command0.CommandFrame[11] = System.Convert.ToByte(30);
                        command0.CommandFrame[12] = System.Convert.ToByte(50);
                        command0.CommandFrame[13] = System.Convert.ToByte(70);
                        command0.CommandFrame[14] = System.Convert.ToByte(90);
                        command0.CommandFrame[15] = System.Convert.ToByte(10);
                        command0.CommandFrame[16] = System.Convert.ToByte(30);
                        command0.CommandFrame[17] = System.Convert.ToByte(50);
                        command0.CommandFrame[18] = System.Convert.ToByte(70);
                        command0.CommandFrame[19] = System.Convert.ToByte(90);

                        commands.Add(command0);
                    }
                    break;
                case "SHPINCNTS04":
                case "SHPINCNT4":
                    if (fwRevChange == "0,1")
                    {
                        // SHPINCNT layout, 22 bytes: header; input channels at 4-7; per-input
                        // configuration bytes at 8-11; pulse weights at 12-15; a 32-bit constant
                        // at 16-19; counting-people flags at 20; timeout at 21.
                        var command0 = new CommandBase(AvailableCommands.None, 22);

                        // Constant written little-endian into bytes 16-19. 999999999 is
                        // 0x3B9AC9FF, so the bytes are 0xFF, 0xC9, 0x9A and 0x3B in that order.
                        var msgTimerTimeBase = 999999999;

                        // The Module_Counting_People property is read through an unchecked as-cast
                        // and used for bytes 20 and 21, so it must be present and must be an
                        // OptionCountingPeople.
                        var commonOptionInCh1 = module.Properties[OptionFamilies.Module_Counting_People] as OptionCountingPeople;
                        // Each weight stays 0 unless its input is in pulse mode and the first
                        // option of its current work mode is an OptionAnalogueSignal.
                        double PulseWeightIn1 = 0.0, PulseWeightIn2 = 0.0, PulseWeightIn3 = 0.0, PulseWeightIn4 = 0.0;

                        // The same check is repeated for inputs 0 to 3. Only the first option in
                        // OptionsForCurrentWorkMode is inspected, and the Count test prevents
                        // indexing an empty list.
                        if (module.ProvidedSignals[SignalDirections.In][0].OptionsForCurrentWorkMode.Count > 0)
                        {
                            if (module.ProvidedSignals[SignalDirections.In][0].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
                            {
                                OptionAnalogueSignal Count1Options = module.ProvidedSignals[SignalDirections.In][0].OptionsForCurrentWorkMode[0] as OptionAnalogueSignal;
                                if (Count1Options != null)
                                {
                                    PulseWeightIn1 = Count1Options.PulseWeight;

                                }
                            }
                        }
                        if (module.ProvidedSignals[SignalDirections.In][1].OptionsForCurrentWorkMode.Count > 0)
                        {
                            if (module.ProvidedSignals[SignalDirections.In][1].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
                            {
                                OptionAnalogueSignal Count2Options = module.ProvidedSignals[SignalDirections.In][1].OptionsForCurrentWorkMode[0] as OptionAnalogueSignal;
                                if (Count2Options != null)
                                {
                                    PulseWeightIn2 = Count2Options.PulseWeight;

                                }
                            }
                        }
                        if (module.ProvidedSignals[SignalDirections.In][2].OptionsForCurrentWorkMode.Count > 0)
                        {
                            if (module.ProvidedSignals[SignalDirections.In][2].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
                            {
                                OptionAnalogueSignal Count3Options = module.ProvidedSignals[SignalDirections.In][2].OptionsForCurrentWorkMode[0] as OptionAnalogueSignal;
                                if (Count3Options != null)
                                {
                                    PulseWeightIn3 = Count3Options.PulseWeight;

                                }
                            }
                        }
                        if (module.ProvidedSignals[SignalDirections.In][3].OptionsForCurrentWorkMode.Count > 0)
                        {
                            if (module.ProvidedSignals[SignalDirections.In][3].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse)
                            {
                                OptionAnalogueSignal Count4Options = module.ProvidedSignals[SignalDirections.In][3].OptionsForCurrentWorkMode[0] as OptionAnalogueSignal;
                                if (Count4Options != null)
                                {
                                    PulseWeightIn4 = Count4Options.PulseWeight;

                                }
                            }
                        }

                        // Weights above 255 are clamped because Convert.ToByte(double) throws
                        // OverflowException outside 0-255. It also rounds to the nearest integer
                        // with ties to even, so 3.7 becomes 4 and 2.5 becomes 2; a negative weight
                        // would still throw.
                        if (PulseWeightIn1 > 255)
                            PulseWeightIn1 = 255;
                        if (PulseWeightIn2 > 255)
                            PulseWeightIn2 = 255;
                        if (PulseWeightIn3 > 255)
                            PulseWeightIn3 = 255;
                        if (PulseWeightIn4 > 255)
                            PulseWeightIn4 = 255;

                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        // The per-input configuration byte depends on the current work mode; see
                        // ManageConfigurationByteForSHPINCNT4_SHPINCNTS04 below for the bit
                        // layout.
                        command0.CommandFrame[8] = ManageConfigurationByteForSHPINCNT4_SHPINCNTS04(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[9] = ManageConfigurationByteForSHPINCNT4_SHPINCNTS04(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[10] = ManageConfigurationByteForSHPINCNT4_SHPINCNTS04(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[11] = ManageConfigurationByteForSHPINCNT4_SHPINCNTS04(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[12] = System.Convert.ToByte(PulseWeightIn1);
                        command0.CommandFrame[13] = System.Convert.ToByte(PulseWeightIn2);
                        command0.CommandFrame[14] = System.Convert.ToByte(PulseWeightIn3);
                        command0.CommandFrame[15] = System.Convert.ToByte(PulseWeightIn4);
                        command0.CommandFrame[16] = (byte)(msgTimerTimeBase & 0xFF);
                        command0.CommandFrame[17] = (byte)((msgTimerTimeBase >> 8) & 0xFF);
                        command0.CommandFrame[18] = (byte)((msgTimerTimeBase >> 16) & 0xFF);
                        command0.CommandFrame[19] = (byte)((msgTimerTimeBase >> 24) & 0xFF);

                        // Counting on a channel pair is possible only when both inputs of that
                        // pair are in pulse mode: inputs 0 and 1 form the first pair, inputs 2 and
                        // 3 the second.
                        bool enabledFirstChCount = (module.ProvidedSignals[SignalDirections.In][0].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse) &&
                                                   (module.ProvidedSignals[SignalDirections.In][1].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse);

                        bool enabledSecondChCount = (module.ProvidedSignals[SignalDirections.In][2].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse) &&
                                                    (module.ProvidedSignals[SignalDirections.In][3].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse);

                        // Bits 0 and 1 are the pair enables, each combining pair readiness with
                        // its user option. Bits 2 and 3 copy the two "first" flags directly, and
                        // bits 4-7 stay clear. For example, both pairs ready and enabled with
                        // neither first flag set gives 0x03.
                        BitArray bitArrayCountingPeople = new BitArray(8);
                        bitArrayCountingPeople[0] = enabledFirstChCount && commonOptionInCh1.CountingPeopleEnabledOnCh1Ch2;
                        bitArrayCountingPeople[1] = enabledSecondChCount && commonOptionInCh1.CountingPeopleEnabledOnCh3Ch4;
                        bitArrayCountingPeople[2] = commonOptionInCh1.EnableCountingOnCh2First;
                        bitArrayCountingPeople[3] = commonOptionInCh1.EnableCountingOnCh4First;

                        // This uses the private ConvertToByte, which requires the BitArray to have
                        // exactly 8 bits.
                        command0.CommandFrame[20] = ConvertToByte(bitArrayCountingPeople);

                        // A timeout base of 40 is sent as 41, while every other value passes
                        // through unchanged. Convert.ToByte throws if the value lies outside
                        // 0-255.
                        var timeoutTimeBase = commonOptionInCh1.TimeoutTimeBase;
                        if (timeoutTimeBase == 40)
                        {
                            timeoutTimeBase = 41;
                        }

                        command0.CommandFrame[21] = Convert.ToByte(timeoutTimeBase);

                        commands.Add(command0);
                    }
                    break;

                case "SBB4I2O230T":
                case "SBB4I2O230B":
                case "SBB4I2O24T6":
                case "SBB4I2O230T6":
                case "SBB4I2O24":
                case "SBB4I2O230":
                case "SBB4I2O24T":
                case "SBB4I2O24B":
                    // The SBB4I2O variants branch again on the revision string. Only "2" and "0,1"
                    // build a frame; any other revision adds nothing to the list.
                    switch (fwRevChange)
                    {
                        case "2":
                            // Revision "2" layout, 20 bytes: header; inputs at 4-7; outputs at
                            // 8-9; bytes 10-11 set to 255; input configuration at 12-15; output
                            // feedback at 16-17; fire damper timeout at 18-19.
                            var command01 = new CommandBase(AvailableCommands.None, 20);
                            command01.CommandFrame[0] = module.SinLow;
                            command01.CommandFrame[1] = module.SinMed;
                            command01.CommandFrame[2] = module.SinHigh;
                            command01.CommandFrame[3] = module.AddressAsByte();
                            command01.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                            command01.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                            command01.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                            command01.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                            command01.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                            command01.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][1]);

                            for (var i = 0; i < 4; i++)
                            {
                                // Configuration bytes come from GetPropertiesForSBB4l2Oxx, which
                                // sets bits only for inputs in digital switch mode and returns 0
                                // for any other mode.
                                command01.CommandFrame[12 + i] = ModuleConfigurationExtensions.ConvertToByte(GetPropertiesForSBB4l2Oxx(i, module));
                            }

                            // Only bit 6 of each feedback byte is set, from the output's
                            // normally-close status, so each byte is either 0x40 or 0.
                            var feedbackOut1 = new BitArray(8);
                            feedbackOut1[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][0].OptionsForCurrentWorkMode);

                            var feedbackOut2 = new BitArray(8);
                            feedbackOut2[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][1].OptionsForCurrentWorkMode);

                            command01.CommandFrame[16] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut1);
                            command01.CommandFrame[17] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut2);

                            // Bytes 10 and 11 are written after the feedback bytes, but they are
                            // separate indices, so the order of these steps does not change the
                            // frame.
                            command01.CommandFrame[10] = 255;
                            command01.CommandFrame[11] = 255;

                            // SingleOrDefault throws InvalidOperationException if AvailableOptions
                            // holds more than one FireDamperModuleOptions. With none, bytes 18-19
                            // are left as the frame was created. The timeout is stored
                            // little-endian; for example, 300 is 0x012C, giving 0x2C and then
                            // 0x01.
                            var fireDamper = module.AvailableOptions.SingleOrDefault(o => o is FireDamperModuleOptions) as FireDamperModuleOptions;
                            if (fireDamper != null)
                            {
                                command01.CommandFrame[18] = (byte)((fireDamper.SelectedTimeout.Value) & 0xFF);
                                command01.CommandFrame[19] = (byte)((fireDamper.SelectedTimeout.Value >> 8) & 0xFF);
                            }

                            commands.Add(command01);
                            break;
                        case "0,1":
                            // Revision "0,1" builds the same frame as revision "2" except that the
                            // fire damper bytes 18-19 are never written.
                            var command0 = new CommandBase(AvailableCommands.None, 20);
                            command0.CommandFrame[0] = module.SinLow;
                            command0.CommandFrame[1] = module.SinMed;
                            command0.CommandFrame[2] = module.SinHigh;
                            command0.CommandFrame[3] = module.AddressAsByte();
                            command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                            command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                            command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                            command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                            command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                            command0.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][1]);
                            command0.CommandFrame[10] = 255;
                            command0.CommandFrame[11] = 255;

                            for (var i = 0; i < 4; i++)
                            {
                                command0.CommandFrame[12 + i] = ModuleConfigurationExtensions.ConvertToByte(GetPropertiesForSBB4l2Oxx(i, module));
                            }

                            var feedbackOut31 = new BitArray(8);
                            feedbackOut31[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][0].OptionsForCurrentWorkMode);

                            var feedbackOut32 = new BitArray(8);
                            feedbackOut32[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][1].OptionsForCurrentWorkMode);

                            command0.CommandFrame[16] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut31);
                            command0.CommandFrame[17] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut32);

                            commands.Add(command0);
                            break;
                    }
                    break;

                case "SBB4I2O24T6TB":
                case "SBB4I2O230T6TB":
                    // The TB variants accept only revision "0,1,2,3". Their layout matches SBB4I2O
                    // revision "2", with filter bits added to the feedback bytes.
                    if (fwRevChange == "0,1,2,3")
                    {
                        var command0 = new CommandBase(AvailableCommands.None, 20);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);
                        command0.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][0]);
                        command0.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Out][1]);
                        command0.CommandFrame[10] = 255;
                        command0.CommandFrame[11] = 255;

                        for (var i = 0; i < 4; i++)
                        {
                            command0.CommandFrame[12 + i] = ModuleConfigurationExtensions.ConvertToByte(GetPropertiesForSBB4l2Oxx(i, module));
                        }

                        var feedbackOut31 = new BitArray(8);
                        feedbackOut31[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][0].OptionsForCurrentWorkMode);
                        // Bits 0-3 of the feedback byte are filled from the output's filter
                        // option, next to bit 6. For example, normally closed with a filter value
                        // of 5 gives 0x45.
                        GetFilterStatusStatus(ref feedbackOut31, module.ProvidedSignals[SignalDirections.Out][0].OptionsForCurrentWorkMode);

                        var feedbackOut32 = new BitArray(8);
                        feedbackOut32[6] = GetNormallyCloseStatus(module.ProvidedSignals[SignalDirections.Out][1].OptionsForCurrentWorkMode);
                        GetFilterStatusStatus(ref feedbackOut32, module.ProvidedSignals[SignalDirections.Out][1].OptionsForCurrentWorkMode);

                        command0.CommandFrame[16] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut31);
                        command0.CommandFrame[17] = ModuleConfigurationExtensions.ConvertToByte(feedbackOut32);

                        // The fire damper timeout is handled as in SBB4I2O revision "2": low byte
                        // first, left untouched when the option is absent, and an exception when
                        // it appears twice.
                        var fireDamperM = module.AvailableOptions.SingleOrDefault(o => o is FireDamperModuleOptions) as FireDamperModuleOptions;
                        if (fireDamperM != null)
                        {
                            command0.CommandFrame[18] = (byte)((fireDamperM.SelectedTimeout.Value) & 0xFF);
                            command0.CommandFrame[19] = (byte)((fireDamperM.SelectedTimeout.Value >> 8) & 0xFF);
                        }

                        commands.Add(command0);
                    }
                    break;

                case "SBB4I":
                    if (fwRevChange == "0,1")
                    {
                        // SBB4I uses a 12-byte frame: header, four input channels at 4-7 and their
                        // configuration bytes at 8-11, with no outputs.
                        var command0 = new CommandBase(AvailableCommands.None, 12);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][2]);
                        command0.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][3]);

                        for (var i = 0; i < 4; i++)
                        {
                            command0.CommandFrame[8 + i] = ModuleConfigurationExtensions.ConvertToByte(GetPropertiesForSBB4l2Oxx(i, module));
                        }
                        commands.Add(command0);
                    }
                    break;

                case "SBB2I":
                    if (fwRevChange == "0,1")
                    {
                        // SBB2I keeps the 12-byte size with only two inputs. Channel bytes 6-7 and
                        // trailing bytes 10-11 are set to 255, and configuration bytes 8-9 are
                        // taken from the first two inputs.
                        var command0 = new CommandBase(AvailableCommands.None, 12);
                        command0.CommandFrame[0] = module.SinLow;
                        command0.CommandFrame[1] = module.SinMed;
                        command0.CommandFrame[2] = module.SinHigh;
                        command0.CommandFrame[3] = module.AddressAsByte();
                        command0.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][0]);
                        command0.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.In][1]);
                        command0.CommandFrame[6] = 255;
                        command0.CommandFrame[7] = 255;

                        for (var i = 0; i < 2; i++)
                        {
                            BitArray bits = new BitArray(8);
                            bits = GetPropertiesForSBB4l2Oxx(i, module);
                            command0.CommandFrame[8 + i] = bits.ConvertToByte();
                        }
                        command0.CommandFrame[10] = 255;
                        command0.CommandFrame[11] = 255;

                        commands.Add(command0);
                    }
                    break;
            }
            return commands;
        }

        /// <summary>
        /// Looks for the single option of family Signal_OptionIntSingleValueOnSpinEdit, and throws
        /// InvalidOperationException if there are several. If there is none, or it is of another
        /// type, failStateOut is left unchanged. Otherwise the low four bits of CurrentValue are
        /// copied into bits 0-3 and bits 4-7 are kept. For example, 13 (0b1101) sets bits 0, 2 and
        /// 3, while 18 (0x12) sets only bit 1.
        /// </summary>
        private static void GetFilterStatusStatus(ref BitArray failStateOut, IList<Option> options)
        {
            var filterT = options.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit);
            if (filterT != null)
            {
                if ((filterT as OptionIntSingleValueOnSpinEdit) != null)
                {
                    int lowByte = ((int)(filterT as OptionIntSingleValueOnSpinEdit).CurrentValue & 0xFF);
                    // A BitArray built from a byte puts the least significant bit at index 0, so
                    // bits1[0] is bit 0 of lowByte. The mask keeps Convert.ToByte within range.
                    int[] bits1 = new BitArray(new[] { Convert.ToByte(lowByte) }).Cast<bool>().Select(bit => bit ? 1 : 0).ToArray();

                    failStateOut[0] = bits1[0] == 1;
                    failStateOut[1] = bits1[1] == 1;
                    failStateOut[2] = bits1[2] == 1;
                    failStateOut[3] = bits1[3] == 1;
                }
            }
        }

        /// <summary>
        /// Returns true only when an option of family Signal_FailStateDefaultOpen exists and its
        /// SelectedValue is true; a missing option gives false. That option must be an
        /// OptionExclusiveSelectionValued&lt;bool&gt;, since the cast result is read unchecked, and
        /// SingleOrDefault throws if the family appears twice.
        /// </summary>
        protected static bool GetNormallyCloseStatus(IList<Option> options)
        {
            bool result = false;
            var normalityDefaultOpen = options.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen);
            if (normalityDefaultOpen != null)
            {
                var optionNormalitySelected = normalityDefaultOpen as OptionExclusiveSelectionValued<bool>;

                if (optionNormalitySelected.SelectedValue == true)
                {
                    result = optionNormalitySelected.SelectedValue;
                }

            }
            return result;
        }

        /// <summary>
        /// Gets the properties for SBB4l2-Oxx modules
        /// </summary>
        private static BitArray GetPropertiesForSBB4l2Oxx(int index, Module Module)
        {
            // All eight bits start false. Only an input whose AvailableModes.SelectedValue is
            // digital switch gets any bits, so every other mode yields the byte 0. Bit 7 marks
            // switch mode, bit 6 comes from the normality option, and bits 0-5 carry the filter
            // code.
            var bitArray = new BitArray(8);
            if (Module.ProvidedSignals[SignalDirections.In][index].AvailableModes.SelectedValue == SignalModalities.In_Real_Digital_Switch)
            {
                bitArray[7] = true;

                foreach (var option in Module.ProvidedSignals[SignalDirections.In][index].OptionsForCurrentWorkMode)
                {
                    if (option.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                    {
                        var optionNormalitySelected = option as OptionExclusiveSelectionValued<bool>;
                        // The normality option must be an OptionExclusiveSelectionValued<bool>;
                        // unlike the SHPINCNT helper, the cast result is not null-checked here.
                        bitArray[6] = optionNormalitySelected.SelectedValue;
                    }

                    if (option.OptionFamily == OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit)
                    {
                        // Filter code = (int)(CurrentValue / 16) - 1. A value of 64 gives 3,
                        // setting bits 0 and 1, and 40 gives 1. Any value below 16 gives -1, which
                        // the 0xFF mask turns into 255, so bits 0-5 are all set; codes above 63
                        // lose their upper bits.
                        var optFilterTime = (int)(((option as OptionIntSingleValueOnSpinEdit).CurrentValue / 16)) - 1;

                        int lowByte = optFilterTime & 0xFF;
                        int[] bits1 = new BitArray(new[] { Convert.ToByte(lowByte) }).Cast<bool>().Select(bit => bit ? 1 : 0).ToArray();

                        bitArray[0] = bits1[0] == 1;
                        bitArray[1] = bits1[1] == 1;
                        bitArray[2] = bits1[2] == 1;
                        bitArray[3] = bits1[3] == 1;
                        bitArray[4] = bits1[4] == 1;
                        bitArray[5] = bits1[5] == 1;
                    }
                }
            }
            return bitArray;
        }

        /// <summary>
        /// Manages the configuration byte for SHPINCNT4 module
        /// </summary>
        /// <param name="signal">the signal.</param>
        /// <returns>the configuration byte ready to send.</returns>
        private static byte ManageConfigurationByteForSHPINCNT4_SHPINCNTS04(ISignal signal)
        {
            // Chooses the layout by CurrentWorkMode. Push button clears bits 5 and 7; digital
            // switch sets bit 7 and clears bit 5; every other mode sets bit 5 only, reads no
            // options and returns 0x20.
            var bitArray = new BitArray(8);
            if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
            {
                foreach (var option in signal.OptionsForCurrentWorkMode)
                {
                    if (option.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                    {
                        var optionNormalitySelected = option as OptionExclusiveSelectionValued<bool>;
                        if (optionNormalitySelected != null)
                        {
                            // Bit 6 takes the normality option's value. Options of an unexpected
                            // type fail the as-cast and are skipped by the null check.
                            bitArray[6] = optionNormalitySelected.SelectedValue;
                        }
                    }
                }

                bitArray[5] = false;
                bitArray[7] = false;
            }
            else if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                foreach (var option in signal.OptionsForCurrentWorkMode)
                {
                    if (option.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                    {
                        var optionNormalitySelected = option as OptionExclusiveSelectionValued<bool>;
                        if (optionNormalitySelected != null)
                        {
                            bitArray[6] = optionNormalitySelected.SelectedValue;
                        }
                    }
                    else if (option.OptionFamily == OptionFamilies.Signal_Filter_0_15)
                    {
                        var optionFilterSelected = option as OptionExclusiveSelectionValued<int>;
                        if (optionFilterSelected != null)
                        {
                            // The filter value is written into bits 0-4 as its own binary form: 5
                            // becomes 0b00101 and 15 becomes 0b01111. Any other value leaves these
                            // bits clear, so it encodes the same as 0.
                            switch (optionFilterSelected.SelectedValue)
                            {
                                case 0:
                                    bitArray[0] = false;
                                    bitArray[1] = false;
                                    bitArray[2] = false;
                                    bitArray[3] = false;
                                    bitArray[4] = false;

                                    break;
                                case 5:
                                    bitArray[0] = true;
                                    bitArray[1] = false;
                                    bitArray[2] = true;
                                    bitArray[3] = false;
                                    bitArray[4] = false;
                                    break;
                                case 15:
                                    bitArray[0] = true;
                                    bitArray[1] = true;
                                    bitArray[2] = true;
                                    bitArray[3] = true;
                                    bitArray[4] = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                // Example: a digital switch with normality true and filter 5 sets bits 7, 6, 2 and
                // 0, which gives 0xC5.
                bitArray[5] = false;
                bitArray[7] = true;
            }
            else
            {
                bitArray[5] = true;
                bitArray[7] = false;
            }
            return ConvertToByte(bitArray);
        }

        /// <summary>
        /// Converts a BitArray to byte.
        /// </summary>
        private static byte ConvertToByte(BitArray bits)
        {
            // The BitArray must have exactly 8 bits, or an ArgumentException is thrown. CopyTo
            // into a byte array maps index 0 to the least significant bit, so bits 0 and 7 set
            // give 0x81 and bit 6 alone gives 0x40.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }

            var result = new byte[1];
            bits.CopyTo(result, 0);
            return result[0];
        }

        /// <summary>
        /// Gets the properties for BDB_IOCP8 module
        /// </summary>
        private static BitArray getPropertisForBDB_IOCP8(int index, Module Module)
        {
            // The layout is chosen by AvailableModes.SelectedValue rather than CurrentWorkMode.
            // Push button clears bit 7 and digital switch sets it; any other mode leaves all bits
            // false. Bit 6 carries normality, and the filter value 0, 5 or 15 goes into bits 0-5,
            // with bits 4 and 5 always cleared.
            var bitArray = new BitArray(8);
            var res = Module.ProvidedSignals[SignalDirections.In][index].AvailableModes.SelectedValue;

            switch (res)
            {
                case SignalModalities.In_Real_Digital_PushButton:
                    bitArray[7] = false;

                    // Both option casts in this loop are used without null checks, so a normality
                    // or filter option of another type throws here. A filter value other than 0, 5
                    // or 15 leaves the filter bits unchanged.
                    foreach (var option in Module.ProvidedSignals[SignalDirections.In][index].OptionsForCurrentWorkMode)
                    {
                        if (option.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                        {
                            var optionNormalitySelected = option as OptionExclusiveSelectionValued<bool>;
                            bitArray[6] = optionNormalitySelected.SelectedValue;

                        }

                        if (option.OptionFamily == OptionFamilies.Signal_Filter_0_15)
                        {
                            var optionFilterSelected = option as OptionExclusiveSelectionValued<int>;
                            switch (optionFilterSelected.SelectedValue)
                            {
                                case 0:
                                    bitArray[0] = false;
                                    bitArray[1] = false;
                                    bitArray[2] = false;
                                    bitArray[3] = false;
                                    bitArray[4] = false;
                                    bitArray[5] = false;

                                    break;
                                case 5:
                                    bitArray[0] = true;
                                    bitArray[1] = false;
                                    bitArray[2] = true;
                                    bitArray[3] = false;
                                    bitArray[4] = false;
                                    bitArray[5] = false;

                                    break;
                                case 15:
                                    bitArray[0] = true;
                                    bitArray[1] = true;
                                    bitArray[2] = true;
                                    bitArray[3] = true;
                                    bitArray[4] = false;
                                    bitArray[5] = false;

                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    // Example: a push button with normality false and filter 15 sets only bits
                    // 0-3, giving 0x0F once converted.
                    break;

                case SignalModalities.In_Real_Digital_Switch:

                    // Switch mode sets bit 7, then runs the same option handling as push button.
                    // For example, normality true with filter 5 gives 0xC5.
                    bitArray[7] = true;

                    foreach (var option in Module.ProvidedSignals[SignalDirections.In][index].OptionsForCurrentWorkMode)
                    {
                        if (option.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                        {
                            var optionNormalitySelected = option as OptionExclusiveSelectionValued<bool>;

                            bitArray[6] = optionNormalitySelected.SelectedValue;

                        }

                        if (option.OptionFamily == OptionFamilies.Signal_Filter_0_15)
                        {
                            var optionFilterSelected = option as OptionExclusiveSelectionValued<int>;
                            switch (optionFilterSelected.SelectedValue)
                            {
                                case 0:
                                    bitArray[0] = false;
                                    bitArray[1] = false;
                                    bitArray[2] = false;
                                    bitArray[3] = false;
                                    bitArray[4] = false;
                                    bitArray[5] = false;
                                    break;
                                case 5:
                                    bitArray[0] = true;
                                    bitArray[1] = false;
                                    bitArray[2] = true;
                                    bitArray[3] = false;
                                    bitArray[4] = false;
                                    bitArray[5] = false;
                                    break;
                                case 15:
                                    bitArray[0] = true;
                                    bitArray[1] = true;
                                    bitArray[2] = true;
                                    bitArray[3] = true;
                                    bitArray[4] = false;
                                    bitArray[5] = false;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
            }

            return bitArray;
        }
    }
}
