/*
 * Builds the byte-level configuration commands for motion detector, keypad and smoke detector
 * modules on the bus. The overridden generator hooks add four kinds of command: an address command
 * carrying the module address and its three SIN bytes, one-byte family, sub-family and minimum
 * firmware commands, and one EEPROM table command per firmware compatibility entry, filled from
 * the string the EEPROM manager returns for that entry. The static Generate2AEepromTableCommand
 * picks a fixed frame layout from the part number and a firmware revision string. It packs option
 * values, signal channels, the SIN bytes and the address into that frame. A part number or
 * revision string it does not recognise gives an empty list rather than an error.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    using System.Collections;
    using System.Globalization;

    using FENTATIA.Model.Common;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Options;

    // ******************************************************************
    // **                        CONFIGURATORS                         **
    // ******************************************************************
    #region CONFIGURATORS

    /// <summary>
    /// Configurator.
    ///
    ///  QUATTROPIRS MODULE FAMILY:
    ///
    ///            M O D U L E                           F A M I L Y
    ///  ------------------------------------------------------------------
    ///               SHA4XP90L                         Quattropirs
    ///               SHE5XP90L                         Quattropirs
    ///               SHA4XP150                         Quattropirs
    ///               SHE5XP150                         Quattropirs
    ///               SHA4XP150L                        Quattropirs
    ///               SHE5XP150L                        Quattropirs
    ///               B5X_PIR90_U                       Quattropirs
    ///               B4X_PIR90_U                       Quattropirs
    ///      SBQP360L24M, SHQP360L7MF,                   Wide Range Quattropirs
    ///     SHQP360L7M, SBQP360L24MF,  SHQP360L7MFO,
    ///        SBQP360L24MFO
    ///               SHSDP90L                          Redledpirs
    ///              BSD_PIR90_U                        Redledpirs
    ///              SHSQP360L                          Blueledpirs
    ///             SHSPP90Lx                           Blueledpirs
    ///              SHSBP90L                           Blueledpirs
    ///           BSP_PIR90x_U                          Blueledpirs
    ///             BSB_PIR90_U                         Blueledpirs
    /// ----------------------------------------------------------------------
    ///  KEYPADS MODULE FAMILY:
    /// ----------------------------------------------------------------------
    ///   M O D U L E                                     F A M I L Y
    /// BACC_KEYPAD_DC_U                                Keypads
    /// ----------------------------------------------------------------------
    ///  SMOKE DETECTORS MODULE FAMILY:
    /// ----------------------------------------------------------------------
    ///   M O D U L E                                     F A M I L Y
    ///    BSG_SMO_U                                     Smoke detectors
    ///   BSG_SMOA_U                                     Smoke detectors
    /// ----------------------------------------------------------------------
    /// </summary>
    internal class ConfiguratorPirs : Configurator
    {
        /// <summary>
        /// Hands the module to the base configurator and sets no state of its own. Every generator
        /// hook below reads the module through the inherited Module member, so each hook works on
        /// the module given here.
        /// </summary>
        public ConfiguratorPirs(Core.Module mod) : base(mod)
        {
        }

        /// <summary>
        ///  Generate set address commands.
        /// </summary>
        protected override void OnGenerateSetAddressCommands()
        {
            // The address command pairs the bus address with the three SIN bytes in low, medium,
            // high order. That is the same order used at the head of every table frame built by
            // Generate2AEepromTableCommand, so all frames for one module share the same leading
            // identity bytes.
            var cmd = new Cmd_S1 { Address = Module.AddressAsByte(), MacA = Module.SinLow, MacB = Module.SinMed, MacC = Module.SinHigh };
            // Appended to the address command list held by the base class. This hook does not
            // clear the list first; it only adds the one Cmd_S1 it built.
            this.CommandsConfigureAddress.Add(cmd);
        }

        /// <summary>
        ///  Generate module family command.
        /// </summary>
        protected override void OnGenerateModuleFamilyCommand()
        {
            // AvailableCommands.None with a length of 1 gives a frame with a single slot at index
            // 0. The slot is filled on the next line, and nothing else is stored in the command.
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            // The family code is read from the module's revision record, not derived from the part
            // number. Two part numbers with the same TypeFamily therefore produce identical
            // one-byte frames here.
            cmd.CommandFrame[0] = Module.Revision.TypeFamily;
            // Stored in its own list on the base class, apart from the address and table commands,
            // so the family byte can be handled separately from the configuration frames.
            this.CommandsModuleFamily.Add(cmd);
        }

        /// <summary>
        ///  Generate module sub-family command.
        /// </summary>
        protected override void OnGenerateModuleSubFamilyCommand()
        {
            // Same single-slot pattern as the family command, but slot 0 takes the sub-family code
            // from the revision record.
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            // The value is copied as a plain byte with no range check or translation, so whatever
            // TypeSubFamily holds goes into the frame unchanged.
            cmd.CommandFrame[0] = Module.Revision.TypeSubFamily;
            // Kept in its own list on the base class, separate from the family list, even though
            // both frames have the same one-byte shape.
            this.CommandsModuleSubFamily.Add(cmd);
        }

        /// <summary>
        ///  Generate module min firmware revision command.
        /// </summary>
        protected override void OnGenerateModuleMinFwRevisionCommand()
        {
            // One-byte frame for the minimum firmware revision, built the same way as the family
            // and sub-family frames.
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            // MinFwRevision is written raw into slot 0. Because the frame is one byte wide, the
            // revision must already be a byte value in the revision record.
            cmd.CommandFrame[0] = Module.Revision.MinFwRevision;
            // Added to the base class list reserved for minimum firmware revision commands.
            this.CommandsModuleMinFwRevision.Add(cmd);
        }

        /// <summary>
        ///  Generate eeprom table command.
        /// </summary>
        protected override void OnGenerateEepromTablesCommands()
        {
            // One table command per compatibility entry, in list order. An empty Compatibility
            // list yields no table commands at all. The bound Count - 1 with <= visits the same
            // indices as i < Count, for example indices 0, 1, 2 when there are three entries.
            for (int i = 0; i <= Module.Revision.Compatibility.Count - 1; i++)
            {
                // A fresh table command for each entry, so data fetched for one revision never
                // leaks into the command of another.
                CommandEepromTable cmd = new CommandEepromTable();
                // The consumption text is built per entry from the entry string and the module's
                // bus load; see GenerateConsumption for the exact format.
                cmd.Consumption = GenerateConsumption(Module.Revision.Compatibility[i], Module);
                // Holds the frame built from the EEPROM response. At most one command is added to
                // it per compatibility entry, and the list is assigned to EepromTable only when a
                // response arrives.
                IList<ICommand> reversedCmds = new List<ICommand>();
                // Asks the EEPROM manager for the stored content of this module, identified by its
                // UId, at the current compatibility entry. The as cast yields null when the
                // manager answers with any other response type, and that skips the frame-building
                // block below.
                GetModule2AEepromFromRevisionTokenResponse response =this.EepromManager.ProcessToken(
                    TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as GetModule2AEepromFromRevisionTokenResponse;
                // When no matching response arrives, no table is assigned, but the command is
                // still finished and added after this block.
                if (response != null)
                {
                    // The EEPROM string in the response is turned into bytes by the inherited
                    // StringToByteArray helper. The frame created next is sized to that byte
                    // count, so its length follows the response and not a fixed layout.
                    byte[] array = StringToByteArray(response.Response.Eeprom);
                    // The frame length equals the number of decoded bytes. A response that decodes
                    // to 12 bytes gives a 12-slot frame with the bytes in the same order.
                    CommandBase c = new CommandBase(AvailableCommands.None, array.Length);

                    // j counts the write position apart from the foreach, which gives no index of
                    // its own, so the length check below can compare against it.
                    int j = 0;
                    foreach (var num in array)
                    {
                        // Bounds guard: a byte past the end of the frame is dropped instead of
                        // raising an index error. If CommandFrame has array.Length slots, every
                        // decoded byte is copied; a shorter frame keeps only its leading bytes.
                        if (c.CommandFrame.Length > j)
                        {
                            // Copies the decoded byte into the same position it had in the decoded
                            // array.
                            c.CommandFrame[j] = num;
                        }

                        // Increments even when a byte is dropped, so j keeps counting decoded
                        // bytes rather than written ones.
                        j++;
                    }

                    // The list holds just this one frame for the current entry.
                    reversedCmds.Add(c);
                    // Assigned only inside the response branch. Without a response, EepromTable
                    // keeps whatever the CommandEepromTable constructor set.
                    cmd.EepromTable = reversedCmds;
                }

                // The revision string is stored whether or not a table was found. Each
                // compatibility entry therefore still yields one command carrying its revision and
                // its consumption text.
                cmd.FwRevision = Module.Revision.Compatibility[i];
                // Added to the base class table list in the same order as the compatibility
                // entries, so list position matches the entry index.
                this.CommandsEEPromTables.Add(cmd);
            }
        }

        /// <summary>
        ///  Generate consumption.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="Module">Module.</param>
        /// <returns>Consumption.</returns>
        private static string GenerateConsumption(string index, Core.Module Module)
        {
            // Builds the consumption text for one compatibility entry from the module's bus load.
            // The result is the current followed by "mA:", then the minimum voltage followed by
            // "V".
            string str = string.Empty;

            // The index parameter receives a compatibility entry string such as "0,1". It is
            // compared as an exact string, so "0, 1" with a space would take the other branch.
            if (index == "0,1")
            {
                // Both numbers are formatted with the invariant culture, so the decimal separator
                // is always a dot whatever the machine locale. A consumption of 12.5 and a minimum
                // voltage of 19 give "12.5mA:19V".
                str = Module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" + Module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else
            {
                // Reached for every compatibility entry other than exactly "0,1", and builds the
                // text from the same bus-load values.
                str = Module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" + Module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }

            // The string returned here becomes the Consumption of the table command for that
            // entry.
            return str;
        }

        /// <summary>
        /// Get byte-lenght of a signal.
        /// </summary>
        /// <param name="dataLength">Input data length.</param>
        /// <returns>Returns the lenght of the signal.</returns>
        private string GetDiagnosticSignalLenght(DiagnosticInfoDigitalModule.DataLength dataLength)
        {
            // Maps a diagnostic data length to its byte count as text. rValue starts empty, so an
            // enum value outside the four cases returns an empty string instead of a number.
            string rValue = string.Empty;
            switch (dataLength)
            {
                // A single byte is reported as "1". The mapping follows the widths: Byte 1, Word
                // 2, DWord 4, QWord 8.
                case DiagnosticInfoDigitalModule.DataLength.Byte:
                    rValue = "1";
                    break;

                // A word is two bytes, reported as "2".
                case DiagnosticInfoDigitalModule.DataLength.Word:
                    rValue = "2";
                    break;

                // A double word is four bytes, reported as "4".
                case DiagnosticInfoDigitalModule.DataLength.DWord:
                    rValue = "4";
                    break;

                // A quad word is eight bytes, reported as "8".
                case DiagnosticInfoDigitalModule.DataLength.QWord:
                    rValue = "8";
                    break;
            }

            // Returns decimal digits, not a number, so callers that need arithmetic must parse the
            // text.
            return rValue;
        }

        /// <summary>
        /// Generate the table commands for a given module.
        /// </summary>
        /// <param name="fwRevChange">Firmware revision change.</param>
        /// <param name="module">Target module.</param>
        /// <returns>List of commands.</returns>
        internal static IList<ICommand> Generate2AEepromTableCommand(string fwRevChange, Core.Module module)
        {
            // The returned list is created empty and receives at most one frame per call. A part
            // number or revision string not matched below leaves it empty, and callers get an
            // empty list rather than an exception.
            IList<ICommand> commandList = new List<ICommand>();

            // Dispatch is on the exact part number string. Inside each part number case a second
            // dispatch on the revision string chooses the frame length and byte layout, so a frame
            // is produced only for a known pair of part number and revision.
            switch (module.PartNumber)
            {
                // PIR QUATTROPIRS U zone.
                // Commands for pirquattro.
                case "SHA4XP90L":
                // SHA4XP90L and SHE5XP90L share one body. Revision "0,1,2" gives the 16-byte
                // layout and "3,4" the 20-byte layout; any other revision string matches no inner
                // case and adds nothing.
                case "SHE5XP90L":
                    // The revision strings are compared exactly, so an entry must be spelled the
                    // same way as in the compatibility list to match.
                    switch (fwRevChange)
                    {
                        // 16-byte layout: bytes 0–2 SIN, 3 address, 4–5 input channels, 6–7
                        // default bytes, 8 output channel, 9 LED flags, 10–12 presence threshold,
                        // pulses and window, 13–15 movement threshold, pulses and window.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                // Declared without a value because both branches of the PresenceA
                                // test below assign it before the frame is filled.
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                // Collects eight flag bits. A new BitArray starts with every bit
                                // false, so positions not set in this layout reach the frame as
                                // zero.
                                var array = new BitArray(8);
                                // The module must carry an OptionPirUModule under Module_Pir_U.
                                // Any other option type makes the as cast return null, and the
                                // first property read on the next line then throws
                                // NullReferenceException.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                // Positions 0–4 take, in order, the white guide light, white
                                // presence, white movement, blue movement and blue presence
                                // options. Positions 5–7 stay false in this 16-byte layout.
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // PresenceA chooses between the two threshold encodings. With
                                // PresenceA true the threshold is stored as is, so 40 stays 40.
                                if (property.PresenceA)
                                {
                                    // Convert.ToByte throws OverflowException for a threshold
                                    // below 0 or above 255, so the option value must already fit
                                    // in a byte.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Adding 128 sets bit 7 for the non-A case: a threshold of 40
                                    // becomes 168 (0xA8). A threshold of 128 or more overflows the
                                    // byte and throws, so this path needs thresholds of 0–127.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                // Pulse count is stored raw in one byte; values outside 0–255
                                // throw OverflowException.
                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                // The window value is stored raw in one byte with the same 0–255
                                // limit.
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Same encoding as the presence threshold, driven by the MovementA
                                // option instead of PresenceA.
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    // With MovementA true a movement threshold of 100 is written
                                    // as 100.
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false, 128 is added, so 100 becomes 228
                                    // (0xE4); anything from 128 up throws OverflowException.
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                // Movement pulse count, one raw byte, same range limit as the
                                // presence pulses.
                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                // Movement window, one raw byte, written last in the frame at byte
                                // 15.
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Bytes 0–2 carry the SIN bytes in low, medium, high order, the
                                // same order used by the address command.
                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                // Byte 3 carries the bus address, taken through the same
                                // AddressAsByte call the address command uses.
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                // Bytes 4 and 5 carry the channels of the first two input signals,
                                // so the module's input list must hold at least two entries.
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                // Bytes 6 and 7 receive the base class default byte value rather
                                // than a signal channel in this layout.
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                // Byte 8 carries the channel of the first output signal, so at
                                // least one output must be defined.
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // The eight collected flags are folded into byte 9 by the shared
                                // extension helper.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                // Bytes 10–12 hold the presence threshold, pulses and window in
                                // that fixed order.
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                // Bytes 13–15 hold the movement threshold, pulses and window in
                                // the same order as the presence zone.
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                // The finished 16-byte frame is the only entry in the returned
                                // list.
                                commandList.Add(cmd);
                                break;
                            }

                        // Revisions "3,4" use 20 bytes. An extra input channel at byte 9 moves the
                        // flag byte to 10, and an alarm zone adds threshold, pulses and window at
                        // 17–19.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                // All eight flag positions are used in this layout: five LED
                                // options, two intensity bits and the blue alarm LED.
                                var array = new BitArray(8);
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                // Positions 0–4 keep the same meaning as in the 16-byte layout, so
                                // the first five flags are shared across both revisions.
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Positions 5 and 6 encode intensity. Checks run in the order low,
                                // high, auto, so if several options are true the first wins: low
                                // gives 00, high sets position 5, auto sets position 6. If none is
                                // true both stay false, the same pattern as low.
                                if (property.LowIntensity)
                                {
                                    // Low intensity clears both positions explicitly, giving the
                                    // same bits as a freshly created BitArray.
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    // High intensity: position 5 set, position 6 clear.
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    // Auto intensity: position 6 set, position 5 clear.
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Position 7 takes the blue alarm LED option, a flag the 16-byte
                                // layout has no room for.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                // Presence threshold is encoded as in the 16-byte layout: raw when
                                // PresenceA is true, plus 128 otherwise.
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // With PresenceA false, a threshold of 25 becomes 153 (0x99);
                                    // values from 128 up throw OverflowException.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                // Presence pulses and window are single raw bytes, written to
                                // bytes 12 and 13 below.
                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                // Movement threshold uses the same A flag encoding, driven by
                                // MovementA.
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false, 60 becomes 188 (0xBC).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                // Movement pulses and window go to bytes 15 and 16.
                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                // The alarm zone uses the same encoding: the raw threshold when
                                // AlarmA is true, plus 128 when it is false.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // With AlarmA false a threshold of 10 becomes 138 (0x8A); the
                                    // source value must stay within 0–127 here.
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                // Alarm pulses and window go to the last two bytes of the frame,
                                // 18 and 19.
                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                // The leading SIN and address bytes match the 16-byte layout
                                // exactly, so bytes 0–8 line up in both revisions.
                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                // Address byte at position 3, unchanged from the 16-byte layout.
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                // Input channels 0 and 1 go to bytes 4 and 5, the same as before.
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                // Bytes 6 and 7 stay at the default byte value in this layout too.
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                // Byte 8 is still the first output channel.
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // For this group byte 9 takes the fourth input signal (index 3),
                                // so the input list must hold at least four entries. The B5X, B4X
                                // and 150 groups read index 2 at this position instead.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // The flag byte moves from position 9 to 10, so every option byte
                                // after it sits one position later than in the 16-byte layout.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                // Presence values now fill bytes 11–13.
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                // Movement values fill bytes 14–16.
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                // Alarm values fill bytes 17–19, closing the 20-byte frame.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                // One 20-byte frame is returned for this revision.
                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // Leaves the outer switch after the inner revision switch, whether or not a
                    // frame was added.
                    break;

                // B5X_PIR90_U
                // Command for pirquattro.
                case "B5X_PIR90_U":
                    // B5X_PIR90_U takes the same OptionPirUModule values and the same two layouts
                    // as the SHA4XP90L group. The only difference is that the 20-byte frame reads
                    // the third input (index 2) at byte 9.
                    switch (fwRevChange)
                    {
                        // The revision "0,1,2" layout is byte for byte the 16-byte frame described
                        // for the SHA4XP90L group.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                // Flag positions 5–7 remain false in this older layout.
                                var array = new BitArray(8);
                                // Needs an OptionPirUModule under Module_Pir_U; without one the
                                // cast yields null and the next property read throws.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Raw threshold when PresenceA is true; plus 128 otherwise, so 127
                                // becomes 255, the largest value that still fits.
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // One step past that, a threshold of 128 with PresenceA false
                                    // sums to 256, and Convert.ToByte throws OverflowException.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                // Pulses and window are copied raw and must fit in a byte.
                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Frame head: SIN low, medium, high, then the address.
                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                // Input channels 0 and 1 at bytes 4 and 5; bytes 6 and 7 take the
                                // default byte.
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                // Output channel 0 at byte 8, followed by the flag byte at 9.
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Only positions 0–4 can be set here, so the packed value reflects
                                // just the five LED options.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                // Presence threshold, pulses and window at bytes 10–12.
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                // Movement threshold, pulses and window at bytes 13–15.
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revisions "3,4" for this part use the 20-byte layout with an alarm zone
                        // and the intensity bits.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                // All eight flag positions come into play: LED options, intensity
                                // and blue alarm.
                                var array = new BitArray(8);
                                // Same option type and key as the 16-byte branch, read again
                                // because each case block declares its own locals.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Intensity priority is low, then high, then auto. With
                                // HighIntensity and AutoIntensity both true, only position 5 is
                                // set.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Position 7 is the blue alarm LED flag.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                // Presence threshold encoding: with PresenceA false, 5 becomes 133
                                // (0x85).
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Overflow rule: a presence threshold above 127 on this path
                                    // throws OverflowException.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                // Alarm threshold encoding follows the same AlarmA rule as the
                                // other zones.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // With AlarmA false an alarm threshold of 90 becomes 218
                                    // (0xDA).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                // Alarm pulses and window are written to bytes 18 and 19.
                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // This part reads the third input signal (index 2) for byte 9, so
                                // three inputs are enough here.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flag byte at position 10, one place later than in the 16-byte
                                // frame.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                // Alarm threshold, pulses and window close the frame at bytes
                                // 17–19.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                // The single 20-byte frame is returned for revisions "3,4".
                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // Exit after the revision switch; an unmatched revision leaves the list empty.
                    break;

                // B4X_PIR90_U
                // Command for pirquattro.
                case "B4X_PIR90_U":
                    // B4X_PIR90_U uses exactly the B5X_PIR90_U layouts, including the third input
                    // (index 2) at byte 9 of the 20-byte frame.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte frame with presence and movement zones only.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                // Fresh BitArray with all positions false; only 0–4 are set below.
                                var array = new BitArray(8);
                                // The OptionPirUModule under Module_Pir_U supplies every value in
                                // this frame apart from the channels and identity bytes.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // PresenceA true stores the threshold unchanged, for example 33
                                // stays 33.
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false adds 128, for example 33 becomes 161 (0xA1).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                // Presence pulses and window are copied raw into bytes 11 and 12.
                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                // MovementA selects raw or plus-128 encoding for the movement
                                // threshold.
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false a movement threshold of 64 becomes 192
                                    // (0xC0).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Byte 9 holds the packed flags in this older layout rather than
                                // an input channel.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revisions "3,4": the 20-byte layout with the extra channel at byte 9 and
                        // the alarm zone at 17–19.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // The same option object feeds all three zones and the flag byte.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // With LowIntensity true, positions 5 and 6 are both cleared
                                // whatever the other intensity options say.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED flag at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                // The alarm zone follows the presence and movement pattern.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // With AlarmA false, 0 becomes 128 (0x80), so only bit 7 is
                                    // set.
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                // Alarm pulses and window, one raw byte each.
                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Third input (index 2) at byte 9, as for B5X_PIR90_U.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flags packed at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                // Alarm bytes at 17–19 end the frame.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // Leave the outer switch; nothing further is added for this part.
                    break;

                // PIR QUATTROPIRS zone.
                // Commands for pirquattro.
                case "SHA4XP150":
                // SHA4XP150 and SHE5XP150 use different revision strings from the 90 group: "0,1"
                // selects the 16-byte layout and "2,3" the 20-byte one. A "0,1,2" or "3,4" entry
                // matches neither and produces no frame.
                case "SHE5XP150":
                    switch (fwRevChange)
                    {
                        // Revision "0,1": the same 16-byte layout as the 90 group.
                        case "0,1":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Reads the OptionPirUModule stored under Module_Pir_U, the same
                                // option family the 90 group uses.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Raw threshold when PresenceA is set; with it cleared 70 becomes
                                // 198 (0xC6).
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Needs a presence threshold of at most 127 when the plus-128
                                    // encoding applies.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                // Movement threshold uses the MovementA flag in the same way.
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false, 12 becomes 140 (0x8C).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9, with only the five LED options set.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "2,3": the 20-byte layout.
                        case "2,3":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same Module_Pir_U option family as the 16-byte branch.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Intensity bits at positions 5 and 6, chosen in low, high, auto
                                // order; none selected leaves 00.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7 completes the flag set.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    // Presence threshold stored raw when PresenceA is true.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Otherwise plus 128; 127 is the largest threshold that does
                                    // not overflow.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                // The alarm zone uses AlarmA for its encoding.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // With AlarmA false, alarm threshold 45 becomes 173 (0xAD).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                // Alarm pulses and window at bytes 18 and 19.
                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // For this pair byte 9 takes the third input (index 2), unlike
                                // SHA4XP150L and SHE5XP150L, which take the fourth.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flag byte at position 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                // Alarm threshold at byte 17, followed by pulses and window.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // Leaves the outer switch once the revision has been handled.
                    break;

                // PIR QUATTROPIRS zone.
                // Commands for pirquattro.
                case "SHA4XP150L":
                // SHA4XP150L and SHE5XP150L share the "0,1" and "2,3" revision strings of the 150
                // pair. Their 20-byte frame reads the fourth input (index 3) at byte 9.
                case "SHE5XP150L":
                    switch (fwRevChange)
                    {
                        // Revision "0,1": 16-byte layout with presence and movement zones.
                        case "0,1":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Module_Pir_U option values feed the thresholds, pulses, windows
                                // and LED flags.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Raw threshold for PresenceA; otherwise plus 128, so 50 becomes
                                // 178 (0xB2).
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Values from 128 up on this branch throw OverflowException in
                                    // Convert.ToByte.
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                // MovementA selects the movement threshold encoding.
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false, 1 becomes 129 (0x81).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9 in this layout.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "2,3": 20-byte layout including the alarm zone.
                        case "2,3":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Option values come from the same Module_Pir_U entry as in the
                                // 16-byte branch.
                                var property = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                                array[0] = property.WhiteLedGuideLight;
                                array[1] = property.WhiteLedPresence;
                                array[2] = property.WhiteLedMovment;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Intensity bits: low 00, high sets position 5, auto sets position
                                // 6, tested in that order.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Presence threshold with PresenceA false: 80 becomes 208
                                    // (0xD0).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                // AlarmA drives the alarm threshold encoding.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // With AlarmA false, 30 becomes 158 (0x9E).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Fourth input (index 3) at byte 9, so four input signals must be
                                // defined for this part.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // Flag byte at position 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                // Alarm threshold, pulses and window fill bytes 17–19.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the 150L case.
                    break;

                // PIR BLUE LED PIR zone.
                // Commands for pirquattro.
                case "SHSQP360L":
                    // SHSQP360L reads an OptionPirBLueLedModule instead of the Pir U option. It
                    // has no white LEDs, so flag positions 0–2 are always written as false. It
                    // uses revisions "0,1,2" and "3,4", and its 20-byte frame takes the fourth
                    // input at byte 9.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // The option must be an OptionPirBLueLedModule under
                                // Module_Blue_Led_Pir; another type gives null and the next
                                // property read throws.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // Positions 0–2 are cleared explicitly, matching the BitArray's
                                // initial state, so the packed byte never carries white LED bits
                                // for this part.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                // Positions 3 and 4 carry the blue movement and presence LED
                                // options, in the same positions the Pir U parts use.
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // With PresenceA false the threshold gets 128 added, so 15
                                    // becomes 143 (0x8F).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // With MovementA false the movement threshold gets 128 added,
                                    // for example 110 becomes 238 (0xEE).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9; with only positions 3 and 4 possible, the
                                // packed value is limited to those two bits.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same blue LED option type as the 16-byte branch.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // White LED positions 0–2 are cleared here as well.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                // Intensity bits chosen in low, high, auto order; if none is set,
                                // positions 5 and 6 stay false.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Position 7 takes the blue alarm LED option.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Presence threshold with PresenceA false: 64 becomes 192
                                    // (0xC0).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // Alarm threshold with AlarmA false: 2 becomes 130 (0x82).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Fourth input (index 3) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the SHSQP360L case.
                    break;

                // Pir Wide range 360 zone.
                // Commands for pirquattro.
                case "SBQP360L24M":
                // Six wide-range part numbers share this body. It uses an if instead of a revision
                // switch and has a single 20-byte layout with a different byte order from the
                // other detectors.
                case "SBQP360L24MF":
                case "SHQP360L7MF":
                case "SHQP360L7M":
                case "SHQP360L7MFO":
                case "SBQP360L24MFO":
                    // Only revision string "0,1,2" builds a frame; any other string leaves the
                    // list empty.
                    if (fwRevChange == "0,1,2")
                    {
                        // Values come from an OptionPirWideRange under Module_Pir_Wide_Range. A
                        // missing or different option type gives null, and the first property
                        // access throws NullReferenceException.
                        var property = module.Properties[OptionFamilies.Module_Pir_Wide_Range] as OptionPirWideRange;

                        // The three pyro flags start false and are all overwritten by one of the
                        // two branches below.
                        var pyroEnable1 = false;
                        var pyroEnable2 = false;
                        var pyroEnable3 = false;
                        // The three 7M part numbers drive all three pyro enable bits from
                        // EnablePyro1 alone, so EnablePyro1 true sets bits 0–2 of byte 16 (0x07).
                        // The 24M part numbers take each bit from its own property.
                        if (module.PartNumber.Equals("SHQP360L7M") || module.PartNumber.Equals("SHQP360L7MF")
                                                                   || module.PartNumber.Equals("SHQP360L7MFO"))
                        {
                            // Chained assignment copies EnablePyro1 into all three flags.
                            pyroEnable1 = pyroEnable2 = pyroEnable3 = property.EnablePyro1;
                        }
                        else
                        {
                            // Each pyro flag follows its own option: EnablePyro1 true and the
                            // others false leads to value 1 in byte 16.
                            pyroEnable1 = property.EnablePyro1;
                            pyroEnable2 = property.EnablePyro2;
                            pyroEnable3 = property.EnablePyro3;
                        }

                        // 20 bytes: SIN and address at 0–3, three zones of channel, threshold,
                        // pulses and window at 4–7, 8–11 and 12–15, a flag byte at 16, raw blue
                        // and white LED options at 17–18, and a packed LED and brightness byte at
                        // 19.
                        CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                        // SIN bytes and address head the frame as in every other layout.
                        cmd.CommandFrame[0] = module.SinLow;
                        cmd.CommandFrame[1] = module.SinMed;
                        cmd.CommandFrame[2] = module.SinHigh;
                        cmd.CommandFrame[3] = module.AddressAsByte();
                        // The first input channel opens the presence zone at byte 4.
                        cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);

                        // index names the threshold byte of the current zone, so the clamp and the
                        // double-pulse bit below write to the same slot.
                        int index = 5;
                        // Thresholds are clamped so bit 7 stays free for the double-pulse flag: 90
                        // is stored as 90 and 150 as 127. This replaces the plus-128 encoding used
                        // by the other detector layouts.
                        if (property.PresenceThreshold < 128)
                        {
                            // Below 128 the threshold is copied as is; a negative value would
                            // still throw OverflowException.
                            cmd.CommandFrame[index] = Convert.ToByte(property.PresenceThreshold);
                        }
                        else
                        {
                            // 127 is the largest value that leaves bit 7 clear.
                            cmd.CommandFrame[index] = 127;
                        }

                        // The double-pulse flag is ORed in after the threshold is written, so it
                        // always lands in bit 7 whatever the threshold.
                        if (property.PresenceDoublePulse)
                        {
                            // Sets bit 7 for double pulse: threshold 90 becomes 218 (0xDA), and a
                            // clamped 127 becomes 255.
                            cmd.CommandFrame[index] |= 0x80;
                        }

                        // Presence pulses and window are raw bytes at 6 and 7; Convert.ToByte
                        // throws for values outside 0–255.
                        cmd.CommandFrame[6] = Convert.ToByte(property.PresencePulses);
                        cmd.CommandFrame[7] = Convert.ToByte(property.PresenceWindow);
                        // Second zone: the channel of input 1 at byte 8.
                        cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);

                        // Movement zone threshold at byte 9, with the same clamp-then-flag rule.
                        index = 9;
                        // Movement threshold below 128 is kept; 128 or more is stored as 127.
                        if (property.MovementThreshold < 128)
                        {
                            cmd.CommandFrame[index] = Convert.ToByte(property.MovementThreshold);
                        }
                        else
                        {
                            cmd.CommandFrame[index] = 127;
                        }

                        // MovementDoublePulse sets bit 7 of byte 9, for example 40 becomes 168
                        // (0xA8).
                        if (property.MovementDoublePulse)
                        {
                            cmd.CommandFrame[index] |= 0x80;
                        }

                        // Movement pulses and window at bytes 10 and 11.
                        cmd.CommandFrame[10] = Convert.ToByte(property.MovementPulses);
                        cmd.CommandFrame[11] = Convert.ToByte(property.MovementWindow);
                        // Third zone: input 2's channel at byte 12, so this part needs three input
                        // signals.
                        cmd.CommandFrame[12] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);

                        // Alarm threshold at byte 13, clamped to 127 with the double-pulse flag in
                        // bit 7.
                        index = 13;
                        if (property.AlarmThreshold < 128)
                        {
                            cmd.CommandFrame[index] = Convert.ToByte(property.AlarmThreshold);
                        }
                        else
                        {
                            cmd.CommandFrame[index] = 127;
                        }

                        // AlarmDoublePulse marks bit 7 of byte 13.
                        if (property.AlarmDoublePulse)
                        {
                            cmd.CommandFrame[index] |= 0x80;
                        }

                        // Alarm pulses and window at bytes 14 and 15.
                        cmd.CommandFrame[14] = Convert.ToByte(property.AlarmPulses);
                        cmd.CommandFrame[15] = Convert.ToByte(property.AlarmWindow);

                        // Byte 16 is set to zero before the ORs so only the flags chosen here end
                        // up in it.
                        index = 16;
                        cmd.CommandFrame[index] = 0;
                        // Pyro 1, 2 and 3 take bits 0, 1 and 2 (values 1, 2, 4), and LED flash
                        // takes bit 3 (value 8). All three pyros plus flash give 15 (0x0F).
                        if (pyroEnable1)
                        {
                            cmd.CommandFrame[index] |= 1;
                        }

                        if (pyroEnable2)
                        {
                            cmd.CommandFrame[index] |= 2;
                        }

                        if (pyroEnable3)
                        {
                            cmd.CommandFrame[index] |= 4;
                        }

                        // LED flash adds 8, so pyro 1 alone plus flash gives 9.
                        if (property.EnableLedFlash)
                        {
                            cmd.CommandFrame[index] |= 8;
                        }

                        // Bytes 17 and 18 carry the blue and white LED options unclamped;
                        // Convert.ToByte throws above 255. Byte 19 below stores clamped copies of
                        // the same options.
                        cmd.CommandFrame[17] = Convert.ToByte(property.BlueLedOption);
                        cmd.CommandFrame[18] = Convert.ToByte(property.WhiteLedOption);

                        // Byte 19 packs three fields: white option in bits 0–2, blue option in
                        // bits 3–5 and brightness in bits 6–7. For example white 5, blue 2 and
                        // brightness 1 give 5 + 16 + 64 = 85 (0x55).
                        index = 19;
                        cmd.CommandFrame[19] = 0;
                        // The white option fills the low three bits; 8 or more saturates to 7
                        // (0x07), the largest value three bits hold.
                        if (property.WhiteLedOption < 8)
                        {
                            cmd.CommandFrame[index] |= (byte)property.WhiteLedOption;
                        }
                        else
                        {
                            cmd.CommandFrame[index] |= 0x07;
                        }

                        // The blue option is shifted left by 3 into bits 3–5; 8 or more saturates
                        // to 0x38, which is 7 shifted by 3.
                        if (property.BlueLedOption < 8)
                        {
                            cmd.CommandFrame[index] |= (byte)(property.BlueLedOption << 3);
                        }
                        else
                        {
                            cmd.CommandFrame[index] |= 0x38;
                        }

                        // Brightness takes the top two bits; 4 or more saturates to 0xC0, which is
                        // 3 shifted by 6.
                        if (property.Brightness < 4)
                        {
                            cmd.CommandFrame[index] |= (byte)(property.Brightness << 6);
                        }
                        else
                        {
                            cmd.CommandFrame[index] |= 0xC0;
                        }

                        // The single wide-range frame is added only inside the revision check.
                        commandList.Add(cmd);
                    }

                    // Exit for all six wide-range part numbers.
                    break;

                // PIR RED LED PIR zone.
                // Commands for pirquattro.
                case "SHSDP90L":
                    // SHSDP90L reads an OptionPirRedLedModule. Its red LED options take the flag
                    // positions the blue LEDs hold on other parts, and positions 0–2 are forced
                    // false. Revisions "0,1,2" and "3,4"; the 20-byte frame takes the fourth input
                    // at byte 9.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Requires an OptionPirRedLedModule under Module_Red_Led_Pir; with
                                // any other type the cast gives null and the following reads
                                // throw.
                                var property = module.Properties[OptionFamilies.Module_Red_Led_Pir] as OptionPirRedLedModule;
                                // No white LED flags for this part, so positions 0–2 are written
                                // false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                // Positions 3 and 4 take the red movement and presence LED
                                // options.
                                array[3] = property.RedLedMovment;
                                array[4] = property.RedLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false adds 128: 20 becomes 148 (0x94).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    // MovementA false adds 128: 55 becomes 183 (0xB7).
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);
                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags packed at byte 9.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;
                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same red LED option type as the 16-byte branch.
                                var property = module.Properties[OptionFamilies.Module_Red_Led_Pir] as OptionPirRedLedModule;
                                // Positions 0–2 cleared for the missing white LEDs.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.RedLedMovment;
                                array[4] = property.RedLedPresence;
                                // Intensity bits follow the low, high, auto priority.
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Position 7 takes the red alarm LED option rather than a blue
                                // one.
                                array[7] = property.RedLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // Presence threshold with PresenceA false: 99 becomes 227
                                    // (0xE3).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // Alarm threshold with AlarmA false: 75 becomes 203 (0xCB).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Fourth input (index 3) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // Flag byte at position 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;
                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the SHSDP90L case.
                    break;

                // PIR RED LED PIR zone.
                // Commands for pirquattro.
                case "BSD_PIR90_U":
                    // BSD_PIR90_U shares SHSDP90L's red LED options and both layouts. Its 20-byte
                    // frame reads the third input (index 2) at byte 9.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Option type and key as for SHSDP90L.
                                var property = module.Properties[OptionFamilies.Module_Red_Led_Pir] as OptionPirRedLedModule;
                                // Positions 0–2 forced false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                // Red movement and presence LEDs at positions 3 and 4.
                                array[3] = property.RedLedMovment;
                                array[4] = property.RedLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 8 becomes 136 (0x88).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9 in the 16-byte frame.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Red LED option values feed every zone and flag.
                                var property = module.Properties[OptionFamilies.Module_Red_Led_Pir] as OptionPirRedLedModule;
                                // White LED positions cleared.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.RedLedMovment;
                                array[4] = property.RedLedPresence;
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Red alarm LED at position 7.
                                array[7] = property.RedLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 42 becomes 170 (0xAA).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // AlarmA false: 111 becomes 239 (0xEF).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Third input (index 2) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the BSD_PIR90_U case.
                    break;

                // PIR BLUE LED PIR zone.
                // Commands for pirquattro.
                case "SHSPP90Lx":
                    // SHSPP90Lx reads the blue LED option with positions 0–2 forced false.
                    // Revisions "0,1,2" and "3,4"; the 20-byte frame reads the fourth input at
                    // byte 9.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Requires an OptionPirBLueLedModule under Module_Blue_Led_Pir.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // White LED positions written false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 3 becomes 131 (0x83).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);
                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;
                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same blue LED option as the older branch.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // Positions 0–2 cleared.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 119 becomes 247 (0xF7).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // AlarmA false: 26 becomes 154 (0x9A).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Fourth input (index 3) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the SHSPP90Lx case.
                    break;

                // PIR BLUE LED PIR zone.
                // Commands for pirquattro.
                case "SHSBP90L":
                    // SHSBP90L follows the SHSPP90Lx layouts exactly, including the fourth input
                    // (index 3) at byte 9 of the 20-byte frame.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Blue LED option under Module_Blue_Led_Pir.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // No white LED flags; positions 0–2 false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 72 becomes 200 (0xC8).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;
                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same option type and key.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // Positions 0–2 cleared.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 18 becomes 146 (0x92).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // AlarmA false: 50 becomes 178 (0xB2).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Fourth input (index 3) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][3]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;

                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the SHSBP90L case.
                    break;

                // PIR BLUE LED PIR zone.
                // Commands for pirquattro.
                case "BSP_PIR90x_U":
                    // BSP_PIR90x_U uses the blue LED option with the same two layouts. Its 20-byte
                    // frame reads the third input (index 2) at byte 9.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Blue LED option under Module_Blue_Led_Pir.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // Positions 0–2 false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 95 becomes 223 (0xDF).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;
                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same blue LED option.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // White LED positions cleared.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 6 becomes 134 (0x86).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);
                                
                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);
                                
                                // Alarm area
                                byte alarmThreshold;
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // AlarmA false: 84 becomes 212 (0xD4).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Third input (index 2) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                cmd.CommandFrame[16] = movementWindow;
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;
                                
                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the BSP_PIR90x_U case.
                    break;


                // PIR BLUELEDPIR zone.
                // Commands for pirquattro.
                case "BSB_PIR90_U":
                    // BSB_PIR90_U uses the blue LED option and reads the third input (index 2) at
                    // byte 9 of its 20-byte frame. Its alarm values are computed after the other
                    // bytes are written.
                    switch (fwRevChange)
                    {
                        // Revision "0,1,2": 16-byte layout.
                        case "0,1,2":
                            {
                                // Command of 16 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                byte presenceThreshold;
                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Blue LED option under Module_Blue_Led_Pir.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // Positions 0–2 written false.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 37 becomes 165 (0xA5).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Flags at byte 9.
                                cmd.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[10] = presenceThreshold;
                                cmd.CommandFrame[11] = presencePirPulses;
                                cmd.CommandFrame[12] = presenceWindow;
                                cmd.CommandFrame[13] = movementThreshold;
                                cmd.CommandFrame[14] = movementPirPulses;
                                cmd.CommandFrame[15] = movementWindow;

                                commandList.Add(cmd);
                                break;
                            }

                        // Revision "3,4": 20-byte layout.
                        case "3,4":
                            {
                                // Command of 20 bytes
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 20);

                                var presenceSignal = module.ProvidedSignals[SignalDirections.Input][0];
                                var array = new BitArray(8);
                                // Same option type as the older branch.
                                var property = module.Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
                                // White LED positions cleared.
                                array[0] = false;
                                array[1] = false;
                                array[2] = false;
                                array[3] = property.BlueLedMovment;
                                array[4] = property.BlueLedPresence;
                                if (property.LowIntensity)
                                {
                                    array[5] = false;
                                    array[6] = false;
                                }
                                else if (property.HighIntensity)
                                {
                                    array[5] = true;
                                    array[6] = false;
                                }
                                else if (property.AutoIntensity)
                                {
                                    array[5] = false;
                                    array[6] = true;
                                }

                                // Blue alarm LED at position 7.
                                array[7] = property.BlueLedAlarm;

                                // Detection Area
                                byte presenceThreshold;
                                if (property.PresenceA)
                                {
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold);
                                }
                                else
                                {
                                    // PresenceA false: 58 becomes 186 (0xBA).
                                    presenceThreshold = Convert.ToByte(property.PresenceThreshold + 128);
                                }

                                byte presencePirPulses = Convert.ToByte(property.PresencePirPulses);
                                byte presenceWindow = Convert.ToByte(property.PresenceWindow);

                                // Signals
                                byte movementThreshold;
                                if (property.MovementA)
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold);
                                }
                                else
                                {
                                    movementThreshold = Convert.ToByte(property.MovmentThreshold + 128);
                                }

                                byte movementPirPulses = Convert.ToByte(property.MovmentPirPulses);
                                byte movementWindow = Convert.ToByte(property.MovmentWindow);

                                cmd.CommandFrame[0] = module.SinLow;
                                cmd.CommandFrame[1] = module.SinMed;
                                cmd.CommandFrame[2] = module.SinHigh;
                                cmd.CommandFrame[3] = module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[7] = DEFAULTBYTEVALUE;
                                cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                                // Third input (index 2) at byte 9.
                                cmd.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][2]);
                                // Flags at byte 10.
                                cmd.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(array);
                                cmd.CommandFrame[11] = presenceThreshold;
                                cmd.CommandFrame[12] = presencePirPulses;
                                cmd.CommandFrame[13] = presenceWindow;
                                cmd.CommandFrame[14] = movementThreshold;
                                cmd.CommandFrame[15] = movementPirPulses;
                                // Bytes 0–16 are written at this point; bytes 17–19 still hold
                                // whatever the new frame started with until the alarm values below
                                // are written.
                                cmd.CommandFrame[16] = movementWindow;

                                // Alarm area
                                byte alarmThreshold;
                                // The alarm values are computed after the rest of the frame, but
                                // they go to bytes 17–19, so the finished frame has the same
                                // layout as the other 20-byte frames.
                                if (property.AlarmA)
                                {
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold);
                                }
                                else
                                {
                                    // AlarmA false: 13 becomes 141 (0x8D).
                                    alarmThreshold = Convert.ToByte(property.AlarmThreshold + 128);
                                }

                                byte alarmPirPulses = Convert.ToByte(property.AlarmPirPulses);
                                byte alarmWindow = Convert.ToByte(property.AlarmWindow);

                                // Alarm threshold, pulses and window fill the last three bytes.
                                cmd.CommandFrame[17] = alarmThreshold;
                                cmd.CommandFrame[18] = alarmPirPulses;
                                cmd.CommandFrame[19] = alarmWindow;
                                // The frame is added only after all 20 bytes are set.
                                commandList.Add(cmd);
                                break;
                            }
                    }

                    // End of the BSB_PIR90_U case.
                    break;

                // COVER DOME zone.
                // Commands for Cover Dome.
                case "BACC_KEYPAD_DC_U":
                    // The keypad builds a frame only for revision string "0,1"; any other string
                    // returns the empty list.
                    if (fwRevChange == "0,1")
                    {
                        // 9 bytes: SIN and address at 0–3, input channels 0 and 1 at 4–5, output
                        // channels 0, 1 and 2 at 6–8. No option values or default bytes appear in
                        // this frame.
                        CommandBase cmd = new CommandBase(AvailableCommands.None, 9);

                        // SIN low, medium and high bytes lead, as in every frame here.
                        cmd.CommandFrame[0] = module.SinLow;
                        cmd.CommandFrame[1] = module.SinMed;
                        cmd.CommandFrame[2] = module.SinHigh;
                        cmd.CommandFrame[3] = module.AddressAsByte();
                        // The first two input signals give bytes 4 and 5, so two inputs must be
                        // defined.
                        cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                        cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][1]);

                        // Three output channels follow directly, so the module needs at least
                        // three output signals.
                        cmd.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                        cmd.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][1]);
                        cmd.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][2]);

                        // A single 9-byte frame is returned.
                        commandList.Add(cmd);
                    }

                    // Exit for the keypad case.
                    break;

                // SMOKE DETECTOR zone.
                // Commands for smoke detector.
                case "BSG_SMO_U":
                // BSG_SMO_U and BSG_SMOA_U share one 6-byte frame with identity bytes and one
                // input and one output channel.
                case "BSG_SMOA_U":
                    // Only revision string "0,1,2" produces the frame.
                    if (fwRevChange == "0,1,2")
                    {
                        // Command of six bytes
                        CommandBase cmd = new CommandBase(AvailableCommands.None, 6);

                        // Bytes 0–3: SIN low, medium, high and the address.
                        cmd.CommandFrame[0] = module.SinLow;
                        cmd.CommandFrame[1] = module.SinMed;
                        cmd.CommandFrame[2] = module.SinHigh;
                        cmd.CommandFrame[3] = module.AddressAsByte();
                        // Byte 4: channel of the first input signal.
                        cmd.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Input][0]);
                        // Byte 5: channel of the first output signal, the last byte of the frame.
                        cmd.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.Output][0]);
                        // The 6-byte frame is the only command returned for these parts.
                        commandList.Add(cmd);
                    }

                    // Exit for the smoke detector case; the list is returned as built.
                    break;
            }

            // Holds zero or one frame, depending on whether the part number and revision pair
            // matched.
            return commandList;
        }

        /// <summary>
        /// Packs exactly eight bits into one byte. BitArray.CopyTo into a byte array puts bit 0 in
        /// the least significant position, so bits 0 and 3 set give 0x09.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            // Any length other than 8 raises ArgumentException with "bits" as its message, so a
            // 7-bit or 16-bit array is rejected.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }

            // Two bytes are allocated, but eight bits fill only the first, so the second stays
            // zero.
            var copy = new byte[2];
            // Copies the bits starting at index 0 of the buffer.
            bits.CopyTo(copy, 0);
            // Only the first byte holds the packed bits, and it is the value returned.
            return copy[0];
        }
    }

    #endregion
}
