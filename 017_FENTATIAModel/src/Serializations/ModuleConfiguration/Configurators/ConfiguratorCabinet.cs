/*
 * Turns the settings of one module into the byte frames that configure it. Each OnGenerate
 * override appends to a command list held by the Configurator base. The address command carries
 * the module address with its SinLow, SinMed and SinHigh bytes. There is one EEPROM table command
 * per entry of the module's revision compatibility list, and one-byte commands for type family,
 * subfamily and minimum firmware revision. The EEPROM tables arrive from EepromManager as text and
 * are copied byte for byte, while the static GenerateEEPromTableCommand builds table frames
 * directly from signals and options, chosen by part number and a comma-separated revision group.
 * Static helpers pack flags into bytes through BitArray and clamp numbers into 0..255.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Serializations.Common;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;
using Convert = System.Convert;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    /// <summary>
    /// Configurator whose frames follow fixed per-module layouts. It adds no fields of its own and
    /// relies on the base class for Module, the command lists it fills, GetDuplineChannel,
    /// StringToByteArray, ConfigurationStructureHelper and Installation. The overrides read Module
    /// each time they run, so the frames reflect the module's state at generation time, not at
    /// construction.
    /// </summary>
    internal class ConfiguratorCabinet : Configurator
    {
        /// <summary>
        /// Only hands the module to the base constructor; no frame is built here, every command
        /// comes from the OnGenerate overrides that the base class drives.
        /// </summary>
        public ConfiguratorCabinet(Module mod)
            : base(mod)
        {
        }

        protected override void OnGenerateSetAddressCommands()
        {
            // The address command pairs the bus address with the three Sin bytes, so the module is
            // named both by AddressAsByte and by those bytes. The same four values, in the order
            // SinLow, SinMed, SinHigh, address, open every frame built by
            // GenerateEEPromTableCommand, which keeps the address frame and the table frames
            // consistent for one module.
            Cmd_S1 cmd = new Cmd_S1
            {
                Address = Module.AddressAsByte()
                   ,MacA = Module.SinLow
                   ,MacB = Module.SinMed
                   ,MacC = Module.SinHigh
            };

            // The command is appended to the base-class list; this method does not clear the list
            // first, so whatever the list already holds stays in front of the new entry.
            this.CommandsConfigureAddress.Add(cmd);

        }


        /// <summary>
        /// Saturates instead of throwing: Convert.ToByte alone raises OverflowException outside
        /// 0..255, so out-of-range ints are pinned to the nearest bound. For example 300 becomes
        /// 255, -1 becomes 0 and 42 stays 42. The frame builders rely on this for on-times,
        /// relative limits and channel indexes that can leave one byte.
        /// </summary>
        private static byte ConvertToByte(int valueToConvert)
        {
            if (valueToConvert < byte.MinValue)
            {
                return byte.MinValue;
            }

            if (valueToConvert > byte.MaxValue)
            {
                return byte.MaxValue;
            }
            return Convert.ToByte(valueToConvert);
        }

        /// <summary>
        /// Packs an 8-bit BitArray into one byte with index 0 as the least significant bit, as
        /// BitArray.CopyTo does for byte arrays: bits 0 and 2 set give 5, bits 1, 3 and 7 give 138.
        /// An array of any other length returns 0 instead of throwing, so a wrongly sized array is
        /// sent as an all-clear byte.
        /// </summary>
        private static byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
            {
                return byte.MinValue;
            }

            // A one-element byte array receives exactly the eight bits; the length check above
            // guarantees CopyTo has no more bits than fit in it.
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// Parses decimal text with Convert.ToByte and returns 0 on any exception, so text that is
        /// not a number or lies outside 0..255, such as "256" or "-1", yields 0 instead of being
        /// clamped like the numeric overloads. Callers using this overload cannot tell a failed
        /// parse from a real 0.
        /// </summary>
        private static byte ConvertToByte(string text)
        {
            try
            {
                return  Convert.ToByte(text);
            }
            catch
            {
                return byte.MinValue;
            }
        }

        /// <summary>
        /// Clamps a double to 0..255 and then lets Convert.ToByte round to the nearest integer,
        /// with exact halves going to the even neighbour: 12.4 gives 12, 12.5 gives 12, 13.5 gives
        /// 14, 300.0 gives 255 and -0.5 gives 0. Pulse weights, dimmer curve points and other
        /// double options reach the frames through this path.
        /// </summary>
        private static byte ConvertToByte(double valueToConvert)
        {
            if (valueToConvert < 0)
            {
                return byte.MinValue;
            }

            // Values just above 255, such as 255.3, are caught here and return 255 before the
            // rounding step could see them.
            if (valueToConvert*1.0 > byte.MaxValue)
            {
                return byte.MaxValue;
            }
            return Convert.ToByte(valueToConvert);
        }
        /// <summary>
        /// Builds one CommandEepromTable per entry of Module.Revision.Compatibility, in list order,
        /// each tagged with that entry as FwRevision and given the consumption text. The table
        /// bytes are not computed here but requested from EepromManager for the module's UId and
        /// that revision. An empty compatibility list produces no commands, and a revision without
        /// EEPROM data still yields a command, just without a filled table.
        /// </summary>
        protected override void OnGenerateEepromTablesCommands()
        {
            // The bound i <= Count - 1 visits indices 0 to Count - 1, the same as i < Count; with
            // three entries it runs for 0, 1 and 2, and with none it does not run.
            for (int i = 0; i <= Module.Revision.Compatibility.Count - 1; i++)
            {
                CommandEepromTable cmd = new CommandEepromTable();
                // The revision entry is passed only as a selector; the text itself is built from
                // the module's BusLoad values.
                cmd.Consumption = GenerateConsumption(Module.Revision.Compatibility[i], Module);
                IList<ICommand> btnCmds = new List<ICommand>();
                // The response is cast with as, so a null result or a response of another type
                // becomes null and is handled below like an empty EEPROM instead of throwing.
                GetModule2AEepromFromRevisionTokenResponse response = EepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as GetModule2AEepromFromRevisionTokenResponse;
                // Only a non-empty Eeprom text fills the table; otherwise EepromTable keeps
                // whatever CommandEepromTable was constructed with, yet the command is still added
                // below with its revision and consumption.
                if (response != null && !string.IsNullOrEmpty(response.Response.Eeprom))
                {
                    // StringToByteArray turns the EEPROM text into the raw bytes that become the
                    // frame content.
                    byte[] data = StringToByteArray(response.Response.Eeprom);
                    // The frame is requested with the decoded length so that each byte can be
                    // placed at the same index it has in data.
                    CommandBase btnCmdTmp = new CommandBase(AvailableCommands.None, data.Length);
                    int j = 0;
                    foreach (byte element in data)
                    {
                        // Guards the copy in case the frame turns out shorter than the decoded
                        // data; surplus bytes are dropped rather than indexing past the end, while
                        // j keeps counting through all of data.
                        if (btnCmdTmp.CommandFrame.Length > j)
                        {
                            btnCmdTmp.CommandFrame[j] = element;
                        }

                        j++;
                    }

                    // A new list is made for each revision, so tables of different revisions never
                    // share one list; each list holds exactly this one frame.
                    btnCmds.Add(btnCmdTmp);
                    cmd.EepromTable = btnCmds;
                }

                // Set outside the EEPROM check so every table command, filled or not, is labelled
                // with the revision it was requested for.
                cmd.FwRevision = Module.Revision.Compatibility[i];
                CommandsEEPromTables.Add(cmd);
            }
        }

        /// <summary>
        /// Returns the width in bytes of a diagnostic data length as text: Byte gives "1", Word
        /// "2", DWord "4" and QWord "8". Any enum value without a case keeps the initial text
        /// assigned at the start.
        /// </summary>
        private string GetDiagnosticSignalLenght(DiagnosticInfoDigitalModule.DataLength dataLength)
        {
            String dataLengthAsString = "";

            switch (dataLength)
            {
                case DiagnosticInfoDigitalModule.DataLength.Byte:
                    dataLengthAsString = "1";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.Word:
                    dataLengthAsString = "2";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.DWord:
                    dataLengthAsString = "4";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.QWord:
                    dataLengthAsString = "8";
                    break;

            }
            return dataLengthAsString;
        }

        /// <summary>
        /// Formats the module's bus current and minimum voltage as
        /// "&lt;current&gt;mA:&lt;voltage&gt;V" with the invariant culture, so the decimal
        /// separator is a dot whatever the machine's locale; a current of 15 and a minimum voltage
        /// of 18.5 give "15mA:18.5V".
        /// </summary>
        private static String GenerateConsumption(string index, Module Module)
        {
            String consumption = "";
            // The "0,1" revision group and every other index build text in the same format from
            // the same two values, so the result depends only on BusLoad.
            if (index == "0,1")
            {
                consumption = Module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" + Module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else
            {
                consumption = Module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" + Module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            return consumption;
        }

        /// <summary>
        /// Builds the table frame for a module directly from its signals and options, choosing the
        /// layout first by Module.PartNumber and then by fwRevChange, a comma-separated revision
        /// group that must match a case label exactly, so "2,3" matches while "3,2" or "2, 3" do
        /// not. Each matched pair adds exactly one CommandBase to the returned list; an unknown
        /// part number or revision group returns an empty list, through a default return or by
        /// falling out of the switch. Every frame starts with SinLow, SinMed, SinHigh and
        /// AddressAsByte in bytes 0 to 3.
        /// </summary>
        internal static IList<ICommand> GenerateEEPromTableCommand(string fwRevChange, Module Module)
        {
            IList<ICommand> btnCmds = new List<ICommand>();
            String moduleName = Module.PartNumber;

            // String switch cases compare with ordinary case-sensitive equality, so the part
            // number must be spelled exactly as in the labels.
            switch (moduleName)
            {
                // Single-motor layouts: every value comes from input signal 0, its options for the
                // current work mode and its first two related signals, which must therefore exist
                // for all three revision groups.
                case "SHDRODC230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1":
                                {
                                    // Revision group 0,1 uses a 12-byte frame with the on-time in
                                    // byte 6 and the running time in bytes 8 and 9.
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 12);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    // timeOn converts the MotorOnOff option: Convert.ToInt32 first
                                    // rounds the value to a whole number, then integer arithmetic
                                    // multiplies by 1000, divides by 256 and subtracts 1, so 2
                                    // gives 2000 / 256 = 7, minus 1 = 6, and 2.5 rounds to 2
                                    // first. The option must appear exactly once among the current
                                    // work-mode options as an OptionSingleValued<Double>,
                                    // otherwise SingleOrDefault throws on a duplicate or the null
                                    // cast throws on access.
                                    int timeOn = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    // timeOff converts the RunningTimeUp option in the same way
                                    // but by 1000/32 without the subtraction; 60 gives 60000 / 32
                                    // = 1875, which is later split into two bytes.
                                    int timeOff = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    // The rotation option is an exclusive boolean selection whose
                                    // SelectedValue becomes bit 0 of the motor setup byte; it has
                                    // to exist under the same conditions as the time options.
                                    var rotationSelection = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    // A MotorOnOff value that rounds to 0 yields 0 - 1 = -1, which
                                    // is raised to 0 here before it reaches the frame.
                                    if (timeOn == -1)
                                    {
                                        timeOn = 0;
                                    }

                                    // timeOff is reset only when it equals exactly -1; any other
                                    // value goes to the byte split as it is.
                                    if (timeOff == -1)
                                    {
                                        timeOff = 0;
                                    }

                                    // With only bit 0 set from the rotation choice, the setup byte
                                    // is 1 when SelectedValue is true and 0 when it is false.
                                    BitArray byteMotorSetup = new BitArray(8);
                                    byteMotorSetup[0] = rotationSelection.SelectedValue;


                                    // Bytes 0 to 3 identify the module: the three Sin bytes
                                    // followed by its address, matching the address command.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    // Bytes 4 and 5 carry the channel bytes that GetDuplineChannel
                                    // returns for the first two related signals, in RelatedSignals
                                    // order.
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    // Byte 6 is timeOn saturated to one byte, so an on-time above
                                    // 255 is sent as 255; byte 7 is the rotation setup byte.
                                    cmd.CommandFrame[6] = ConvertToByte(timeOn);
                                    cmd.CommandFrame[7] = ConvertToByte(byteMotorSetup);
                                    // Bytes 8 and 9 hold timeOff low byte first: 1875 (0x0753) is
                                    // sent as 0x53 then 0x07. Only the low 16 bits are sent.
                                    cmd.CommandFrame[8] = (byte)(timeOff & 0x00FF);
                                    cmd.CommandFrame[9] = (byte)((timeOff & 0xFF00) >> 8);
                                    // Byte 10 is the fixed value 10 in this layout; the two-motor
                                    // 0,1 layout writes the same constant in its byte 17.
                                    cmd.CommandFrame[10] = 10;
                                    // The last byte is the group of input signal 0 as returned by
                                    // GetGroupAsByte.
                                    cmd.CommandFrame[11] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();

                                    btnCmds.Add(cmd);

                                    break;
                                }
                            // Revision group 2,3 uses 13 bytes and reorders the timing fields:
                            // running time, then the tilt-derived time, then the on-time and the
                            // motor setup byte, with the group last.
                            case "2,3":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 13);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    int timeOn = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOff = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    var rotationSelection = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    // The TiltTime option is read before the check below, so it
                                    // must exist and be an OptionSingleValued<Double> even when
                                    // its value is then replaced by 0.
                                    double timeTilt = ((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;
                                    // The tilt time only counts when the signal's UId is a key of
                                    // DicSignFcRollerTilt in the shared configuration helper;
                                    // otherwise 0 is used and both timeFC bytes become 0.
                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][0].UId))
                                    {
                                        timeTilt = 0;
                                    }

                                    // Unlike the other times, the tilt value is scaled as a double
                                    // and only then rounded by Convert.ToInt32: 1.5 gives 1500 /
                                    // 31 = 48.39, sent as 48 (0x30, 0x00). The single-motor
                                    // layouts divide by 31 while the two-motor layouts divide by
                                    // 32.
                                    int timeFC = Convert.ToInt32((timeTilt * 1000) / 31);


                                    // Same reset of a rounded-to-zero on-time as in group 0,1.
                                    if (timeOn == -1)
                                    {
                                        timeOn = 0;
                                    }

                                    if (timeOff == -1)
                                    {
                                        timeOff = 0;
                                    }

                                    // Same one-bit rotation byte as in group 0,1: 1 for true, 0
                                    // for false.
                                    BitArray byteMotorSetup = new BitArray(8);
                                    byteMotorSetup[0] = rotationSelection.SelectedValue;


                                    // Header bytes 0 to 3 and channel bytes 4 and 5 are written
                                    // exactly as in group 0,1.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    // Bytes 6 and 7 hold timeOff and bytes 8 and 9 timeFC, both
                                    // low byte first and both limited to their low 16 bits.
                                    cmd.CommandFrame[6] = (byte)(timeOff & 0x00FF);
                                    cmd.CommandFrame[7] = (byte)((timeOff & 0xFF00) >> 8);
                                    cmd.CommandFrame[8] = (byte)(timeFC & 0x00FF);
                                    cmd.CommandFrame[9] = (byte)((timeFC & 0xFF00) >> 8);
                                    // Bytes 10 to 12 carry the saturated timeOn, the motor setup
                                    // byte and the signal group; in the 0,1 layout byte 10 was a
                                    // constant instead.
                                    cmd.CommandFrame[10] = ConvertToByte(timeOn);
                                    cmd.CommandFrame[11] = ConvertToByte(byteMotorSetup);
                                    cmd.CommandFrame[12] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();

                                    btnCmds.Add(cmd);

                                    break;
                                }
                            // Revision group 4 extends the 2,3 layout to 16 bytes with a 0xFF
                            // filler in byte 13 and a two-byte ratio between the running time and
                            // the declutching time in bytes 14 and 15.
                            case "4":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 16);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    int timeOn = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOff = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    // timeDeclutching comes from the RunningTimeDown option,
                                    // rounded and scaled by 1000/32 like timeOff, so that both
                                    // values are in the same unit for the ratio below. It gets no
                                    // -1 reset.
                                    int timeDeclutching = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeDown))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    var rotationSelection = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    // The tilt handling matches group 2,3, including the divisor
                                    // 31 and the DicSignFcRollerTilt check.
                                    double timeTilt = ((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;
                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][0].UId))
                                    {
                                        timeTilt = 0;
                                    }

                                    int timeFC = Convert.ToInt32((timeTilt * 1000) / 31);

                                    // The -1 resets run before the ratio below, so the comparison
                                    // uses the reset timeOff.
                                    if (timeOn == -1)
                                    {
                                        timeOn = 0;
                                    }

                                    if (timeOff == -1)
                                    {
                                        timeOff = 0;
                                    }

                                    // The rotation byte is built as in the other single-motor
                                    // groups.
                                    BitArray byteMotorSetup = new BitArray(8);
                                    byteMotorSetup[0] = rotationSelection.SelectedValue;

                                    // Bytes 0 to 12 repeat the 2,3 layout field for field.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    cmd.CommandFrame[6] = (byte)(timeOff & 0x00FF);
                                    cmd.CommandFrame[7] = (byte)((timeOff & 0xFF00) >> 8);
                                    cmd.CommandFrame[8] = (byte)(timeFC & 0x00FF);
                                    cmd.CommandFrame[9] = (byte)((timeFC & 0xFF00) >> 8);
                                    cmd.CommandFrame[10] = ConvertToByte(timeOn);
                                    cmd.CommandFrame[11] = ConvertToByte(byteMotorSetup);
                                    cmd.CommandFrame[12] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    // Byte 13 is fixed at 0xFF.
                                    cmd.CommandFrame[13] = 0xFF;

                                    // Computed before the ratio is chosen: true when any output
                                    // driven by this signal through one of the three functions
                                    // checked by IsModuleUsedWithOldMotors belongs to a module
                                    // whose current revision is below 4.
                                    bool isUsed = IsModuleUsedWithOldMotors(Module.ProvidedSignals[SignalDirections.Input][0]);

                                    // Bytes 14 and 15 carry timeOff / timeDeclutching in steps of
                                    // 1/32768, low byte first. Equal times, or a detected old
                                    // revision, send 0x00 then 0x80, that is 0x8000 = 32768, the
                                    // encoding of a ratio of exactly 1.
                                    if (timeOff == timeDeclutching)
                                    {
                                        cmd.CommandFrame[14] = 0x00;
                                        cmd.CommandFrame[15] = 0x80;
                                    }
                                    else
                                    {
                                        if (isUsed)
                                        {
                                            cmd.CommandFrame[14] = 0x00;
                                            cmd.CommandFrame[15] = 0x80;
                                        }
                                        else
                                        {
                                            // The ratio is computed in double and truncated by the
                                            // int cast: timeOff 1875 with timeDeclutching 1250
                                            // gives 1.5 × 32768 = 49152 = 0xC000, sent as 0x00
                                            // then 0xC0, and 1250 over 1875 gives 21845.33, sent
                                            // as 21845 = 0x5555.
                                            int decValue = (int)(((double)((double)timeOff / (double)(timeDeclutching))) * 32768);
                                            cmd.CommandFrame[14] = (byte)(decValue & 0x00FF);
                                            cmd.CommandFrame[15] = (byte)((decValue & 0xFF00) >> 8);
                                        }
                                    }

                                    btnCmds.Add(cmd);

                                    break;
                                }

                            // Revision groups without a case return the list at once, still empty.
                            default:
                                return btnCmds;
                        }
                        break;
                    }
                // Both part numbers share the two-motor layouts: input signal 0 supplies the Up
                // values and input signal 1 the Down values, each with its own options and related
                // signals, so the module needs at least two input signals with two related signals
                // each.
                case "SH2ROAC224":
                case "SH2RODC224":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1":
                                {
                                    // Revision group 0,1 uses a 20-byte frame that interleaves the
                                    // two directions field by field.
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 20);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    // Each direction's on-time and running time are converted
                                    // exactly as in the single-motor layouts, by 1000/256 minus 1
                                    // and by 1000/32. Both Down values read the options of input
                                    // signal 1, including its RunningTimeUp option, so the same
                                    // option family supplies the running time of each signal.
                                    int timeOnUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOnDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOffUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    int timeOffDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;

                                    // One exclusive boolean rotation option per signal; both must
                                    // exist in the current work-mode options.
                                    var rotationSelectionUp = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;
                                    var rotationSelectionDown = Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    // All four times get the same -1 to 0 reset; for the on-times
                                    // it catches a value that rounded to 0.
                                    if (timeOnUp == -1)
                                    {
                                        timeOnUp = 0;
                                    }

                                    if (timeOnDown == -1)
                                    {
                                        timeOnDown = 0;
                                    }

                                    if (timeOffUp == -1)
                                    {
                                        timeOffUp = 0;
                                    }

                                    if (timeOffDown == -1)
                                    {
                                        timeOffDown = 0;
                                    }

                                    // One shared setup byte holds both rotations, Up in bit 0 and
                                    // Down in bit 2, so both true gives 5, only Down gives 4 and
                                    // only Up gives 1.
                                    BitArray byteMotorSetup = new BitArray(8);
                                    byteMotorSetup[0] = rotationSelectionUp.SelectedValue;
                                    byteMotorSetup[2] = rotationSelectionDown.SelectedValue;


                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    // The channel bytes interleave the two signals: byte 4 is Up's
                                    // first related signal, 6 Down's first, 8 Up's second and 9
                                    // Down's second, with 0xFF fillers in bytes 5 and 7.
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = 0xFF;
                                    cmd.CommandFrame[6] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[0]);
                                    cmd.CommandFrame[7] = 0xFF;
                                    cmd.CommandFrame[8] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    cmd.CommandFrame[9] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[1]);
                                    // Bytes 10 and 11 are the saturated on-times, 12 to 15 the two
                                    // running times low byte first, 16 the shared rotation byte,
                                    // 17 the constant 10, and 18 and 19 the groups of the two
                                    // signals.
                                    cmd.CommandFrame[10] = ConvertToByte(timeOnUp);
                                    cmd.CommandFrame[11] = ConvertToByte(timeOnDown);
                                    cmd.CommandFrame[12] = (byte)(timeOffUp & 0x00FF);
                                    cmd.CommandFrame[13] = (byte)((timeOffUp & 0xFF00) >> 8);
                                    cmd.CommandFrame[14] = (byte)(timeOffDown & 0x00FF);
                                    cmd.CommandFrame[15] = (byte)((timeOffDown & 0xFF00) >> 8);
                                    cmd.CommandFrame[16] = ConvertToByte(byteMotorSetup);
                                    cmd.CommandFrame[17] = 10;
                                    cmd.CommandFrame[18] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    cmd.CommandFrame[19] = Module.ProvidedSignals[SignalDirections.Input][1].GetGroupAsByte();

                                    btnCmds.Add(cmd);



                                    break;
                                }
                            // Revision group 2,3 switches to 23 bytes laid out as two
                            // per-direction blocks: Up in bytes 4 to 12, a 0xFF separator in byte
                            // 13 and Down in bytes 14 to 22, each block ordered like the
                            // single-motor 2,3 frame.
                            case "2,3":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 23);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    int timeOnUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOnDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOffUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    int timeOffDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;

                                    // Both TiltTime options are read before the
                                    // DicSignFcRollerTilt checks, so each signal must carry one
                                    // even when its value is then zeroed.
                                    double timeTiltUp = ((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;


                                    double timeTiltDown = ((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;

                                    // Each direction is checked against DicSignFcRollerTilt by its
                                    // own signal UId, so one direction can keep its tilt time
                                    // while the other is sent as 0.
                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][0].UId))
                                    {
                                        timeTiltUp = 0;
                                    }

                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][1].UId))
                                    {
                                        timeTiltDown = 0;
                                    }

                                    // Here the tilt time is divided by 32, not 31 as in the
                                    // single-motor layouts: 1.5 gives 1500 / 32 = 46.875, which
                                    // Convert.ToInt32 rounds to 47.
                                    int timeFCUp = Convert.ToInt32((timeTiltUp * 1000) / 32);
                                    int timeFCDown = Convert.ToInt32((timeTiltDown * 1000) / 32);

                                    var rotationSelectionUp = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;
                                    var rotationSelectionDown = Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    // The on-time and running-time resets match the 0,1 layout.
                                    if (timeOnUp == -1)
                                    {
                                        timeOnUp = 0;
                                    }

                                    if (timeOnDown == -1)
                                    {
                                        timeOnDown = 0;
                                    }

                                    if (timeOffUp == -1)
                                    {
                                        timeOffUp = 0;
                                    }

                                    if (timeOffDown == -1)
                                    {
                                        timeOffDown = 0;
                                    }

                                    // Each direction has its own setup byte with its rotation in
                                    // bit 0, so each is 0 or 1, unlike the shared two-rotation
                                    // byte of the 0,1 layout.
                                    BitArray byteMotorSetupUp = new BitArray(8);
                                    BitArray byteMotorSetupDown = new BitArray(8);
                                    byteMotorSetupUp[0] = rotationSelectionUp.SelectedValue;
                                    byteMotorSetupDown[0] = rotationSelectionDown.SelectedValue;

                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    // Up block: related channels, running time and tilt time (both
                                    // low byte first), on-time, setup byte and group, all from
                                    // input signal 0.
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    cmd.CommandFrame[6] = (byte)(timeOffUp & 0x00FF);
                                    cmd.CommandFrame[7] = (byte)((timeOffUp & 0xFF00) >> 8);
                                    cmd.CommandFrame[8] = (byte)(timeFCUp & 0x00FF);
                                    cmd.CommandFrame[9] = (byte)((timeFCUp & 0xFF00) >> 8);
                                    cmd.CommandFrame[10] = ConvertToByte(timeOnUp);
                                    cmd.CommandFrame[11] = ConvertToByte(byteMotorSetupUp);
                                    cmd.CommandFrame[12] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    // Byte 13 separates the Up block from the Down block.
                                    cmd.CommandFrame[13] = 0xFF;
                                    // Down block: the same field order taken from input signal 1,
                                    // ending at byte 22.
                                    cmd.CommandFrame[14] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[0]);
                                    cmd.CommandFrame[15] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[1]);
                                    cmd.CommandFrame[16] = (byte)(timeOffDown & 0x00FF);
                                    cmd.CommandFrame[17] = (byte)((timeOffDown & 0xFF00) >> 8);
                                    cmd.CommandFrame[18] = (byte)(timeFCDown & 0x00FF);
                                    cmd.CommandFrame[19] = (byte)((timeFCDown & 0xFF00) >> 8);
                                    cmd.CommandFrame[20] = ConvertToByte(timeOnDown);
                                    cmd.CommandFrame[21] = ConvertToByte(byteMotorSetupDown);
                                    cmd.CommandFrame[22] = Module.ProvidedSignals[SignalDirections.Input][1].GetGroupAsByte();

                                    btnCmds.Add(cmd);


                                    break;
                                }
                            // Revision group 4 grows to 28 bytes: the 2,3 layout, a 0xFF filler in
                            // byte 23, and one two-byte running-time ratio per direction in bytes
                            // 24 to 27.
                            case "4":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 28);
                                    var motorRunningTime = Module.Properties[OptionFamilies.Module_Motor_Running_Time];

                                    int timeOnUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOnDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorOnOff))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 256 - 1;
                                    int timeOffUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    int timeOffDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeUp))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    // Each direction's declutching time comes from its own
                                    // signal's RunningTimeDown option, scaled by 1000/32 to match
                                    // the running times, with no -1 reset.
                                    int timeDeclutchingUp = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeDown))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;
                                    int timeDeclutchingDown = Convert.ToInt32(((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_RunningTimeDown))
                                                    as Options.OptionSingleValued<Double>).CurrentValue) * 1000 / 32;

                                    double timeTiltUp = ((Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;


                                    double timeTiltDown = ((Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_TiltTime))
                                                as Options.OptionSingleValued<Double>).CurrentValue;

                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][0].UId))
                                    {
                                        timeTiltUp = 0;
                                    }

                                    if (!Configurator.ConfigurationStructureHelper.DicSignFcRollerTilt.ContainsKey(Module.ProvidedSignals[SignalDirections.Input][1].UId))
                                    {
                                        timeTiltDown = 0;
                                    }

                                    // Tilt times use the divisor 32 as in group 2,3.
                                    int timeFCUp = Convert.ToInt32((timeTiltUp * 1000) / 32);
                                    int timeFCDown = Convert.ToInt32((timeTiltDown * 1000) / 32);

                                    var rotationSelectionUp = Module.ProvidedSignals[SignalDirections.Input][0].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;
                                    var rotationSelectionDown = Module.ProvidedSignals[SignalDirections.Input][1].OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_MotorRotation) as Options.OptionExclusiveSelectionValued<Boolean>;

                                    if (timeOnUp == -1)
                                    {
                                        timeOnUp = 0;
                                    }

                                    if (timeOnDown == -1)
                                    {
                                        timeOnDown = 0;
                                    }

                                    if (timeOffUp == -1)
                                    {
                                        timeOffUp = 0;
                                    }

                                    if (timeOffDown == -1)
                                    {
                                        timeOffDown = 0;
                                    }

                                    // Per-direction rotation bytes as in group 2,3.
                                    BitArray byteMotorSetupUp = new BitArray(8);
                                    BitArray byteMotorSetupDown = new BitArray(8);
                                    byteMotorSetupUp[0] = rotationSelectionUp.SelectedValue;
                                    byteMotorSetupDown[0] = rotationSelectionDown.SelectedValue;

                                    // Bytes 0 to 22 repeat the 2,3 layout.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[1]);
                                    cmd.CommandFrame[6] = (byte)(timeOffUp & 0x00FF);
                                    cmd.CommandFrame[7] = (byte)((timeOffUp & 0xFF00) >> 8);
                                    cmd.CommandFrame[8] = (byte)(timeFCUp & 0x00FF);
                                    cmd.CommandFrame[9] = (byte)((timeFCUp & 0xFF00) >> 8);
                                    cmd.CommandFrame[10] = ConvertToByte(timeOnUp);
                                    cmd.CommandFrame[11] = ConvertToByte(byteMotorSetupUp);
                                    cmd.CommandFrame[12] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    cmd.CommandFrame[13] = 0xFF;
                                    cmd.CommandFrame[14] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[0]);
                                    cmd.CommandFrame[15] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1].RelatedSignals[1]);
                                    cmd.CommandFrame[16] = (byte)(timeOffDown & 0x00FF);
                                    cmd.CommandFrame[17] = (byte)((timeOffDown & 0xFF00) >> 8);
                                    cmd.CommandFrame[18] = (byte)(timeFCDown & 0x00FF);
                                    cmd.CommandFrame[19] = (byte)((timeFCDown & 0xFF00) >> 8);
                                    cmd.CommandFrame[20] = ConvertToByte(timeOnDown);
                                    cmd.CommandFrame[21] = ConvertToByte(byteMotorSetupDown);
                                    cmd.CommandFrame[22] = Module.ProvidedSignals[SignalDirections.Input][1].GetGroupAsByte();
                                    // Byte 23 is fixed at 0xFF, after the Down block.
                                    cmd.CommandFrame[23] = 0xFF;

                                    // Old-revision detection runs separately for each signal, so
                                    // the Up and Down ratios can fall back to 0x8000 independently
                                    // of each other.
                                    bool isUsedUp = IsModuleUsedWithOldMotors(Module.ProvidedSignals[SignalDirections.Input][0]);
                                    bool isUsedDown = IsModuleUsedWithOldMotors(Module.ProvidedSignals[SignalDirections.Input][1]);

                                    // Up ratio in bytes 24 and 25 with the same rules and scale as
                                    // the single-motor group 4: equal times or a detected old
                                    // revision send 0x00 then 0x80.
                                    if (timeOffUp == timeDeclutchingUp)
                                    {
                                        cmd.CommandFrame[24] = 0x00;
                                        cmd.CommandFrame[25] = 0x80;
                                    }
                                    else
                                    {
                                        if (isUsedUp)
                                        {
                                            cmd.CommandFrame[24] = 0x00;
                                            cmd.CommandFrame[25] = 0x80;
                                        }
                                        else
                                        {
                                            // Same truncated ratio as the single-motor layout, for
                                            // example 1875 over 1250 is sent as 0x00, 0xC0.
                                            int decValue = (int)(((double)((double)timeOffUp / (double)(timeDeclutchingUp))) * 32768);
                                            cmd.CommandFrame[24] = (byte)(decValue & 0x00FF);
                                            cmd.CommandFrame[25] = (byte)((decValue & 0xFF00) >> 8);
                                        }
                                    }

                                    // Down ratio in bytes 26 and 27, computed from timeOffDown and
                                    // timeDeclutchingDown under the same rules.
                                    if (timeOffDown == timeDeclutchingDown)
                                    {
                                        cmd.CommandFrame[26] = 0x00;
                                        cmd.CommandFrame[27] = 0x80;
                                    }
                                    else
                                    {
                                        if (isUsedDown)
                                        {
                                            cmd.CommandFrame[26] = 0x00;
                                            cmd.CommandFrame[27] = 0x80;
                                        }
                                        else
                                        {
                                            int decValue = (int)(((double)((double)timeOffDown / (double)(timeDeclutchingDown))) * 32768);
                                            cmd.CommandFrame[26] = (byte)(decValue & 0x00FF);
                                            cmd.CommandFrame[27] = (byte)((decValue & 0xFF00) >> 8);
                                        }
                                    }

                                    btnCmds.Add(cmd);


                                    break;
                                }

                            default:
                                return btnCmds;
                        }
                        break;
                    }
                // Four-output relay layout: the channels of input signals 0 to 3 in bytes 4 to 7,
                // then the fail state and the two cycling times, 11 bytes for revision group 0,1.
                case "SH2SSTRI424":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 11);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1]);
                                    cmd.CommandFrame[6] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][2]);
                                    cmd.CommandFrame[7] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][3]);
                                    // The relay options are read from the module properties and
                                    // must be an OptionReleModule; a different type makes the cast
                                    // null and the flag checks below throw.
                                    var releSetup = Module.Properties[OptionFamilies.Module_Rele] as Options.OptionReleModule;
                                    BitArray byteReleSetup = new BitArray(8);
                                    // The fail-state flags are tested in the order Memory, On,
                                    // Off, Cycle and the first true one sets bits 0 and 1: Memory
                                    // gives 0, On 1, Off 2 and Cycle 3. If none is set both bits
                                    // stay clear, giving the same byte as Memory.
                                    if (releSetup.FailStateMemory)
                                    {
                                        byteReleSetup[0] = false;
                                        byteReleSetup[1] = false;
                                    }
                                    else if (releSetup.FailStateOn)
                                    {
                                        byteReleSetup[0] = true;
                                        byteReleSetup[1] = false;
                                    }
                                    else if (releSetup.FailStateOff)
                                    {
                                        byteReleSetup[0] = false;
                                        byteReleSetup[1] = true;
                                    }
                                    else if (releSetup.FailStateCycle)
                                    {
                                        byteReleSetup[0] = true;
                                        byteReleSetup[1] = true;
                                    }
                                    cmd.CommandFrame[8] = ConvertToByte(byteReleSetup);
                                    // Bytes 9 and 10 carry the cycling on and off values through
                                    // whichever ConvertToByte overload matches their type, so
                                    // numbers out of range are clamped and unparsable text becomes
                                    // 0.
                                    cmd.CommandFrame[9] = ConvertToByte(releSetup.CyclingOn);
                                    cmd.CommandFrame[10] = ConvertToByte(releSetup.CyclingOff);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                            default:
                                return btnCmds;
                        }
                        break;
                    }
                // Both part numbers share the single-dimmer layouts; the values come from input
                // signal 0, its five related signals and the Module_Dimmer property, which must be
                // an OptionDimmerModule.
                case "SH2D500W1230":
                case "SH2D500WE230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3,4":
                                {
                                    // Revision group 0,1,2,3,4 uses 28 bytes.
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 28);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    Interfaces.ISignal signal = Module.ProvidedSignals[SignalDirections.Input][0];
                                    // Related signals 0 to 4 must all exist; the fifth one is
                                    // written first, in byte 4, and the other four follow in bytes
                                    // 5 to 8.
                                    var channel00 = signal.RelatedSignals[0];
                                    var channel01 = signal.RelatedSignals[1];
                                    var channel02 = signal.RelatedSignals[2];
                                    var channel03 = signal.RelatedSignals[3];
                                    var channel04 = signal.RelatedSignals[4];
                                    cmd.CommandFrame[4] = GetDuplineChannel(channel04);
                                    cmd.CommandFrame[5] = GetDuplineChannel(channel00);
                                    cmd.CommandFrame[6] = GetDuplineChannel(channel01);
                                    cmd.CommandFrame[7] = GetDuplineChannel(channel02);
                                    cmd.CommandFrame[8] = GetDuplineChannel(channel03);
                                    var dimmerSetup = Module.Properties[OptionFamilies.Module_Dimmer] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup = new BitArray(8);
                                    // The control-type byte packs the load type into bits 0 to 2
                                    // and five flags into bits 3 to 7; the fresh BitArray created
                                    // on the line above is replaced by the helper's result.
                                    byteDimmerSetup = SetDimmerControlType(dimmerSetup);
                                    cmd.CommandFrame[9] = ConvertToByte(byteDimmerSetup);
                                    // Bytes 10 to 19 interleave start and stop speeds for S1 to
                                    // S5, start first, and byte 20 holds the ramp speed.
                                    cmd.CommandFrame[10] = ConvertToByte(dimmerSetup.DimStartSpeedS1);
                                    cmd.CommandFrame[11] = ConvertToByte(dimmerSetup.DimStopSpeedS1);
                                    cmd.CommandFrame[12] = ConvertToByte(dimmerSetup.DimStartSpeedS2);
                                    cmd.CommandFrame[13] = ConvertToByte(dimmerSetup.DimStopSpeedS2);
                                    cmd.CommandFrame[14] = ConvertToByte(dimmerSetup.DimStartSpeedS3);
                                    cmd.CommandFrame[15] = ConvertToByte(dimmerSetup.DimStopSpeedS3);
                                    cmd.CommandFrame[16] = ConvertToByte(dimmerSetup.DimStartSpeedS4);
                                    cmd.CommandFrame[17] = ConvertToByte(dimmerSetup.DimStopSpeedS4);
                                    cmd.CommandFrame[18] = ConvertToByte(dimmerSetup.DimStartSpeedS5);
                                    cmd.CommandFrame[19] = ConvertToByte(dimmerSetup.DimStopSpeedS5);
                                    cmd.CommandFrame[20] = ConvertToByte(dimmerSetup.RampSpeed);
                                    // Byte 21 is DmdTime from the document of the Installation
                                    // singleton, a value taken from the installation rather than
                                    // from this module.
                                    cmd.CommandFrame[21] = ConvertToByte(FENTATIA.Model.Installation.Installation.GetInstance().Document.DmdTime);
                                    // Bytes 22 to 26 are the scene default values for S1 to S5 and
                                    // byte 27 the group of input signal 0.
                                    cmd.CommandFrame[22] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[23] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[24] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[25] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[26] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[27] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    btnCmds.Add(cmd);
                                    break;
                                }
                            // Revision group 5 keeps bytes 0 to 27 of the previous layout and
                            // appends four bytes: a 0, the channel of input signal 1, and the
                            // relative minimum and maximum.
                            case "5":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 32);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    Interfaces.ISignal signal = Module.ProvidedSignals[SignalDirections.Input][0];
                                    var channel00 = signal.RelatedSignals[0];
                                    var channel01 = signal.RelatedSignals[1];
                                    var channel02 = signal.RelatedSignals[2];
                                    var channel03 = signal.RelatedSignals[3];
                                    var channel04 = signal.RelatedSignals[4];
                                    cmd.CommandFrame[4] = GetDuplineChannel(channel04);
                                    cmd.CommandFrame[5] = GetDuplineChannel(channel00);
                                    cmd.CommandFrame[6] = GetDuplineChannel(channel01);
                                    cmd.CommandFrame[7] = GetDuplineChannel(channel02);
                                    cmd.CommandFrame[8] = GetDuplineChannel(channel03);
                                    var dimmerSetup = Module.Properties[OptionFamilies.Module_Dimmer] as Options.OptionDimmerModule;
                                    // This group encodes only the RLC and LED1 to LED3 load types;
                                    // group 6 switches to SetDimmerControlTypeV6.
                                    BitArray byteDimmerSetup = SetDimmerControlType(dimmerSetup);
                                    cmd.CommandFrame[9] = ConvertToByte(byteDimmerSetup);
                                    cmd.CommandFrame[10] = ConvertToByte(dimmerSetup.DimStartSpeedS1);
                                    cmd.CommandFrame[11] = ConvertToByte(dimmerSetup.DimStopSpeedS1);
                                    cmd.CommandFrame[12] = ConvertToByte(dimmerSetup.DimStartSpeedS2);
                                    cmd.CommandFrame[13] = ConvertToByte(dimmerSetup.DimStopSpeedS2);
                                    cmd.CommandFrame[14] = ConvertToByte(dimmerSetup.DimStartSpeedS3);
                                    cmd.CommandFrame[15] = ConvertToByte(dimmerSetup.DimStopSpeedS3);
                                    cmd.CommandFrame[16] = ConvertToByte(dimmerSetup.DimStartSpeedS4);
                                    cmd.CommandFrame[17] = ConvertToByte(dimmerSetup.DimStopSpeedS4);
                                    cmd.CommandFrame[18] = ConvertToByte(dimmerSetup.DimStartSpeedS5);
                                    cmd.CommandFrame[19] = ConvertToByte(dimmerSetup.DimStopSpeedS5);
                                    cmd.CommandFrame[20] = ConvertToByte(dimmerSetup.RampSpeed);
                                    cmd.CommandFrame[21] = ConvertToByte(FENTATIA.Model.Installation.Installation.GetInstance().Document.DmdTime);
                                    cmd.CommandFrame[22] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[23] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[24] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[25] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[26] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[27] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    // Byte 28 is always 0 and byte 29 holds the channel of input
                                    // signal 1, which must exist.
                                    cmd.CommandFrame[28] = 0;
                                    cmd.CommandFrame[29] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1]);
                                    // The relative minimum and maximum are sent as separate bytes
                                    // after ConvertToByte clamps each to 0..255.
                                    int val1 = dimmerSetup.RelativeMin;
                                    int val2 = dimmerSetup.RelativeMax;

                                    // An equal minimum and maximum are pulled apart so the two
                                    // bytes differ: 100/100 becomes 99/100, 10/10 becomes 10/11,
                                    // and any other pair such as 50/50 becomes 50/51. Since both
                                    // are equal at this point, testing val2 == 10 is the same as
                                    // both being 10.
                                    if (val1 == val2)
                                    {
                                        if (val1 == 100)
                                        {
                                            val1 = 99;
                                        }
                                        else if (val2 == 10)
                                        {
                                            val2 = 11;
                                        }
                                        else
                                        {
                                            val2 += 1;
                                        }
                                    }

                                    cmd.CommandFrame[30] = ConvertToByte(val1);
                                    cmd.CommandFrame[31] = ConvertToByte(val2);

                                    btnCmds.Add(cmd);
                                    break;
                                }
                            // Revision group 6 matches group 5 byte for byte except that the
                            // control-type byte comes from SetDimmerControlTypeV6, which can also
                            // encode LED4 and LED5.
                            case "6":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 32);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    Interfaces.ISignal signal = Module.ProvidedSignals[SignalDirections.Input][0];
                                    var channel00 = signal.RelatedSignals[0];
                                    var channel01 = signal.RelatedSignals[1];
                                    var channel02 = signal.RelatedSignals[2];
                                    var channel03 = signal.RelatedSignals[3];
                                    var channel04 = signal.RelatedSignals[4];
                                    cmd.CommandFrame[4] = GetDuplineChannel(channel04);
                                    cmd.CommandFrame[5] = GetDuplineChannel(channel00);
                                    cmd.CommandFrame[6] = GetDuplineChannel(channel01);
                                    cmd.CommandFrame[7] = GetDuplineChannel(channel02);
                                    cmd.CommandFrame[8] = GetDuplineChannel(channel03);
                                    var dimmerSetup = Module.Properties[OptionFamilies.Module_Dimmer] as Options.OptionDimmerModule;
                                    // The V6 helper uses bit 2 of the load type, so LED4 and LED5
                                    // appear here as 4 and 5.
                                    BitArray byteDimmerSetup = SetDimmerControlTypeV6(dimmerSetup);
                                    cmd.CommandFrame[9] = ConvertToByte(byteDimmerSetup);
                                    cmd.CommandFrame[10] = ConvertToByte(dimmerSetup.DimStartSpeedS1);
                                    cmd.CommandFrame[11] = ConvertToByte(dimmerSetup.DimStopSpeedS1);
                                    cmd.CommandFrame[12] = ConvertToByte(dimmerSetup.DimStartSpeedS2);
                                    cmd.CommandFrame[13] = ConvertToByte(dimmerSetup.DimStopSpeedS2);
                                    cmd.CommandFrame[14] = ConvertToByte(dimmerSetup.DimStartSpeedS3);
                                    cmd.CommandFrame[15] = ConvertToByte(dimmerSetup.DimStopSpeedS3);
                                    cmd.CommandFrame[16] = ConvertToByte(dimmerSetup.DimStartSpeedS4);
                                    cmd.CommandFrame[17] = ConvertToByte(dimmerSetup.DimStopSpeedS4);
                                    cmd.CommandFrame[18] = ConvertToByte(dimmerSetup.DimStartSpeedS5);
                                    cmd.CommandFrame[19] = ConvertToByte(dimmerSetup.DimStopSpeedS5);
                                    cmd.CommandFrame[20] = ConvertToByte(dimmerSetup.RampSpeed);
                                    cmd.CommandFrame[21] = ConvertToByte(FENTATIA.Model.Installation.Installation.GetInstance().Document.DmdTime);
                                    cmd.CommandFrame[22] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[23] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[24] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[25] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[26] = ConvertToByte(dimmerSetup.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[27] = Module.ProvidedSignals[SignalDirections.Input][0].GetGroupAsByte();
                                    cmd.CommandFrame[28] = 0;
                                    cmd.CommandFrame[29] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1]);
                                    int val1 = dimmerSetup.RelativeMin;
                                    int val2 = dimmerSetup.RelativeMax;

                                    // The same separation of an equal minimum and maximum as in
                                    // group 5.
                                    if (val1 == val2)
                                    {
                                        if (val1 == 100)
                                        {
                                            val1 = 99;
                                        }
                                        else if (val2 == 10)
                                        {
                                            val2 = 11;
                                        }
                                        else
                                        {
                                            val2 += 1;
                                        }
                                    }

                                    cmd.CommandFrame[30] = ConvertToByte(val1);
                                    cmd.CommandFrame[31] = ConvertToByte(val2);

                                    btnCmds.Add(cmd);
                                    break;
                                }
                            default:
                                return btnCmds;
                        }
                        break;
                    }
                // 68-byte layout for revision group 0,1,2,3 whose channel bytes depend on how many
                // input signals are visible; other groups have no case and leave the list empty.
                case "SB2DALI230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 68);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    // The module must be a PNSB2DALI230; any other type makes the
                                    // as cast null and the count throws. Only input signals whose
                                    // Visibility is Visible are counted.
                                    int numChannelConfigure = (Module as Core.Modules.Dupline.Smart.PNSB2DALI230).ProvidedSignals[SignalDirections.Input].Where(s => s.Visibility == Visibilities.Visible).Count();

                                    int channelByte = 4;
                                    // Writes bytes 4 up to 3 + count, one per visible input; with
                                    // 64 visible inputs the loop reaches byte 67. Bytes past the
                                    // written ones keep the value the frame was created with.
                                    for (int sndDigit = numChannelConfigure + 4; channelByte < sndDigit; channelByte++)
                                    {
                                        // 249 - channelByte + 4 equals 253 - channelByte, so the
                                        // first written byte is 249 and each following byte is one
                                        // lower: with three visible inputs, bytes 4, 5 and 6 hold
                                        // 249, 248 and 247.
                                        int indexByMyChannelValue = 249 - channelByte + 4;
                                        cmd.CommandFrame[channelByte] = ConvertToByte(indexByMyChannelValue);
                                    }

                                    btnCmds.Add(cmd);

                                    break;
                                }
                        }

                        break;
                    }
                // Header-only layout: revision group 0,1,2,3,4,5 gets the four identification
                // bytes and nothing else.
                case "SB2DALIT8230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3,4,5":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 4);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }
                        break;
                    }
                // Four-input layout read from the module's Output direction signals 0 to 3, which
                // must all exist.
                case "SH2INDI424":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3,4":
                                {
                                    // Revision group 0,1,2,3,4 uses 16 bytes: four channels, four
                                    // pulse weights and a 32-bit debounce value.
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 16);

                                    // Pulse weights default to 0 when a signal has no option for
                                    // its current work mode or its first option is not an
                                    // OptionAnalogueSignal.
                                    double resCH01 = 0, resCH02 = 0, resCH03 = 0, resCH04 = 0;
                                    // The debounce value is a fixed constant, not an option,
                                    // written as four bytes low byte first: 99999999 = 0x05F5E0FF
                                    // gives 0xFF, 0xE0, 0xF5, 0x05.
                                    int debounceTime = 99999999;
                                    // Only the first option of the current work mode is examined
                                    // for each output; a pulse weight in a later option is not
                                    // seen.
                                    if (Module.ProvidedSignals[SignalDirections.Output][0].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op1 = Module.ProvidedSignals[SignalDirections.Output][0].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op1 != null)
                                        {
                                            resCH01 = op1.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][1].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op2 = Module.ProvidedSignals[SignalDirections.Output][1].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op2 != null)
                                        {
                                            resCH02 = op2.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][2].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op3 = Module.ProvidedSignals[SignalDirections.Output][2].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op3 != null)
                                        {
                                            resCH03 = op3.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][3].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op4 = Module.ProvidedSignals[SignalDirections.Output][3].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op4 != null)
                                        {
                                            resCH04 = op4.PulseWeight;
                                        }
                                    }

                                    // Weights above 255 are capped here; ConvertToByte then rounds
                                    // them and maps negatives to 0, so 300.7 is sent as 255 and
                                    // 12.5 as 12.
                                    if (resCH01 > 255)
                                    {
                                        resCH01 = 255;
                                    }

                                    if (resCH02 > 255)
                                    {
                                        resCH02 = 255;
                                    }

                                    if (resCH03 > 255)
                                    {
                                        resCH03 = 255;
                                    }

                                    if (resCH04 > 255)
                                    {
                                        resCH04 = 255;
                                    }

                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    // Bytes 4 to 7 carry the channels of outputs 0 to 3 and bytes
                                    // 8 to 11 their rounded pulse weights, in the same order.
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][1]);
                                    cmd.CommandFrame[6] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][2]);
                                    cmd.CommandFrame[7] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][3]);
                                    cmd.CommandFrame[8] = ConvertToByte(resCH01);
                                    cmd.CommandFrame[9] = ConvertToByte(resCH02);
                                    cmd.CommandFrame[10] = ConvertToByte(resCH03);
                                    cmd.CommandFrame[11] = ConvertToByte(resCH04);
                                    // Each mask picks one byte before the shift; 0xFF000000 is an
                                    // unsigned literal, so that last expression is evaluated as
                                    // long before the cast to byte.
                                    cmd.CommandFrame[12] = (byte)(debounceTime & 0x000000FF);
                                    cmd.CommandFrame[13] = (byte)((debounceTime & 0x0000FF00) >> 8);
                                    cmd.CommandFrame[14] = (byte)((debounceTime & 0x00FF0000) >> 16);
                                    cmd.CommandFrame[15] = (byte)((debounceTime & 0xFF000000) >> 24);
                                    btnCmds.Add(cmd);

                                    break;
                                }

                            // Revision group 5,6 keeps the 16-byte layout and adds a counting
                            // setup byte, a timeout time base and one configuration byte per
                            // output, 22 bytes in all.
                            case "5,6":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 22);
                                    // The counting options must be an OptionCountingPeople;
                                    // otherwise the cast yields null and the first access below
                                    // throws.
                                    var countingSetup = Module.Properties[OptionFamilies.Module_Counting_People] as Options.OptionCountingPeople;

                                    // Pulse weights are gathered and capped exactly as in group
                                    // 0,1,2,3,4.
                                    double resCH01 = 0, resCH02 = 0, resCH03 = 0, resCH04 = 0;
                                    int debounceTime = 99999999;
                                    if (Module.ProvidedSignals[SignalDirections.Output][0].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op1 = Module.ProvidedSignals[SignalDirections.Output][0].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op1 != null)
                                        {
                                            resCH01 = op1.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][1].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op2 = Module.ProvidedSignals[SignalDirections.Output][1].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op2 != null)
                                        {
                                            resCH02 = op2.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][2].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op3 = Module.ProvidedSignals[SignalDirections.Output][2].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op3 != null)
                                        {
                                            resCH03 = op3.PulseWeight;
                                        }
                                    }

                                    if (Module.ProvidedSignals[SignalDirections.Output][3].OptionsForCurrentWorkMode.Count > 0)
                                    {
                                        var op4 = Module.ProvidedSignals[SignalDirections.Output][3].OptionsForCurrentWorkMode[0] as Options.OptionAnalogueSignal;
                                        if (op4 != null)
                                        {
                                            resCH04 = op4.PulseWeight;
                                        }
                                    }

                                    if (resCH01 > 255)
                                    {
                                        resCH01 = 255;
                                    }

                                    if (resCH02 > 255)
                                    {
                                        resCH02 = 255;
                                    }

                                    if (resCH03 > 255)
                                    {
                                        resCH03 = 255;
                                    }

                                    if (resCH04 > 255)
                                    {
                                        resCH04 = 255;
                                    }

                                    // Bytes 0 to 15 match the 0,1,2,3,4 layout, including the
                                    // constant debounce value.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][1]);
                                    cmd.CommandFrame[6] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][2]);
                                    cmd.CommandFrame[7] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][3]);
                                    cmd.CommandFrame[8] = ConvertToByte(resCH01);
                                    cmd.CommandFrame[9] = ConvertToByte(resCH02);
                                    cmd.CommandFrame[10] = ConvertToByte(resCH03);
                                    cmd.CommandFrame[11] = ConvertToByte(resCH04);
                                    cmd.CommandFrame[12] = (byte)(debounceTime & 0x000000FF);
                                    cmd.CommandFrame[13] = (byte)((debounceTime & 0x0000FF00) >> 8);
                                    cmd.CommandFrame[14] = (byte)((debounceTime & 0x00FF0000) >> 16);
                                    cmd.CommandFrame[15] = (byte)((debounceTime & 0xFF000000) >> 24);

                                    // A channel pair only counts when both of its outputs are in
                                    // the In_Real_Analogue_Pulse work mode; enabling the pair in
                                    // the options is not enough on its own.
                                    bool isCh1EqCh2 = Module.ProvidedSignals[SignalDirections.Output][0].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse && Module.ProvidedSignals[SignalDirections.Output][1].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;
                                    bool isCh3EqCh4 = Module.ProvidedSignals[SignalDirections.Output][2].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse && Module.ProvidedSignals[SignalDirections.Output][3].CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse;

                                    // Bit 0 enables the first pair, bit 1 the second pair, and
                                    // bits 2 and 3 copy the Ch2-first and Ch4-first options
                                    // without any mode check: both pairs active with only
                                    // Ch4-first set gives 1 + 2 + 8 = 11.
                                    BitArray byteCountingSetup = new BitArray(8);
                                    byteCountingSetup[0] = isCh1EqCh2 && countingSetup.CountingPeopleEnabledOnCh1Ch2;
                                    byteCountingSetup[1] = isCh3EqCh4 && countingSetup.CountingPeopleEnabledOnCh3Ch4;
                                    byteCountingSetup[2] = countingSetup.EnableCountingOnCh2First;
                                    byteCountingSetup[3] = countingSetup.EnableCountingOnCh4First;

                                    cmd.CommandFrame[16] = ConvertToByte(byteCountingSetup); ;
                                    // Byte 17 is the timeout time base and bytes 18 to 21 the
                                    // per-output configuration bytes built by
                                    // ManageConfigurationByteForSH2INDI424 for outputs 0 to 3.
                                    cmd.CommandFrame[17] = ConvertToByte(countingSetup.TimeoutTimeBase);
                                    cmd.CommandFrame[18] = ManageConfigurationByteForSH2INDI424(Module.ProvidedSignals[SignalDirections.Output][0]);
                                    cmd.CommandFrame[19] = ManageConfigurationByteForSH2INDI424(Module.ProvidedSignals[SignalDirections.Output][1]);
                                    cmd.CommandFrame[20] = ManageConfigurationByteForSH2INDI424(Module.ProvidedSignals[SignalDirections.Output][2]);
                                    cmd.CommandFrame[21] = ManageConfigurationByteForSH2INDI424(Module.ProvidedSignals[SignalDirections.Output][3]);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }

                        break;
                    }
                // Four-channel layout in which each input signal gets a 32-byte block of dimmer
                // settings plus a six-point curve taken from its Out_Real_Dimmer_0_10 options.
                case "SH2D10V424":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2":
                                {
                                    // Revision group 0,1,2 uses 157 bytes, with blocks starting at
                                    // bytes 32, 64, 96 and 128.
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 157);
                                    // Every byte is first set to 0xFF, so bytes never written
                                    // below (4 to 31, 61 to 63, 93 to 95 and 125 to 127) are sent
                                    // as 0xFF rather than as the frame's initial contents. The
                                    // foreach only counts elements; the writes go through index.
                                    int index = 0;
                                    var values = cmd.CommandFrame;
                                    foreach (var _ in values)
                                    {
                                        cmd.CommandFrame[index] = 0xFF;
                                        index++;
                                    }

                                    // The header is written after the prefill so it overwrites the
                                    // 0xFF in bytes 0 to 3.
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    var signal1 = Module.ProvidedSignals[SignalDirections.Input][0];
                                    // The curve points come from the first Out_Real_Dimmer_0_10
                                    // entry of AvailableOptions whatever the signal's current work
                                    // mode is; it must be an OptionSixRangeValued<Double>.
                                    var dimMaxAndMin1 = signal1.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel001 = signal1.RelatedSignals[0];
                                    var channel101 = signal1.RelatedSignals[1];
                                    var channel201 = signal1.RelatedSignals[2];
                                    var channel301 = signal1.RelatedSignals[3];
                                    var channel401 = signal1.RelatedSignals[4];
                                    // Within a block, offset 0 holds the fifth related signal and
                                    // offsets 1 to 4 the first four, as in the single-dimmer
                                    // layouts.
                                    cmd.CommandFrame[32] = GetDuplineChannel(channel401);
                                    cmd.CommandFrame[33] = GetDuplineChannel(channel001);
                                    cmd.CommandFrame[34] = GetDuplineChannel(channel101);
                                    cmd.CommandFrame[35] = GetDuplineChannel(channel201);
                                    cmd.CommandFrame[36] = GetDuplineChannel(channel301);
                                    // Each channel reads its own dimmer property, Module_Dimmer1
                                    // to Module_Dimmer4, each of which must be an
                                    // OptionDimmerModule.
                                    var dimmerSetup1 = Module.Properties[OptionFamilies.Module_Dimmer1] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup1 = new BitArray(8);
                                    byteDimmerSetup1 = SetDimmerControlType(dimmerSetup1);
                                    // Offsets 5 to 21 follow the single-dimmer order, setup byte,
                                    // ten speeds, ramp and five scene defaults, but without a
                                    // DmdTime byte, so the scene defaults start at offset 17.
                                    cmd.CommandFrame[37] = ConvertToByte(byteDimmerSetup1);
                                    cmd.CommandFrame[38] = ConvertToByte(dimmerSetup1.DimStartSpeedS1);
                                    cmd.CommandFrame[39] = ConvertToByte(dimmerSetup1.DimStopSpeedS1);
                                    cmd.CommandFrame[40] = ConvertToByte(dimmerSetup1.DimStartSpeedS2);
                                    cmd.CommandFrame[41] = ConvertToByte(dimmerSetup1.DimStopSpeedS2);
                                    cmd.CommandFrame[42] = ConvertToByte(dimmerSetup1.DimStartSpeedS3);
                                    cmd.CommandFrame[43] = ConvertToByte(dimmerSetup1.DimStopSpeedS3);
                                    cmd.CommandFrame[44] = ConvertToByte(dimmerSetup1.DimStartSpeedS4);
                                    cmd.CommandFrame[45] = ConvertToByte(dimmerSetup1.DimStopSpeedS4);
                                    cmd.CommandFrame[46] = ConvertToByte(dimmerSetup1.DimStartSpeedS5);
                                    cmd.CommandFrame[47] = ConvertToByte(dimmerSetup1.DimStopSpeedS5);
                                    cmd.CommandFrame[48] = ConvertToByte(dimmerSetup1.RampSpeed);
                                    cmd.CommandFrame[49] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[50] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[51] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[52] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[53] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS5);
                                    // Offset 22 is the group and offsets 23 to 28 the six curve
                                    // points converted by GetDimmerCourve, for example a point of
                                    // 4 becomes 33.
                                    cmd.CommandFrame[54] = signal1.GetGroupAsByte();
                                    cmd.CommandFrame[55] = GetDimmerCourve(dimMaxAndMin1.One.CurrentValue);
                                    cmd.CommandFrame[56] = GetDimmerCourve(dimMaxAndMin1.Two.CurrentValue);
                                    cmd.CommandFrame[57] = GetDimmerCourve(dimMaxAndMin1.Tree.CurrentValue);
                                    cmd.CommandFrame[58] = GetDimmerCourve(dimMaxAndMin1.Four.CurrentValue);
                                    cmd.CommandFrame[59] = GetDimmerCourve(dimMaxAndMin1.Five.CurrentValue);
                                    cmd.CommandFrame[60] = GetDimmerCourve(dimMaxAndMin1.Six.CurrentValue);
                                    // Channel 2 repeats the block at 64 with input signal 1 and
                                    // Module_Dimmer2.
                                    var signal2 = Module.ProvidedSignals[SignalDirections.Input][1];
                                    var dimMaxAndMin2 = signal2.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel002 = signal2.RelatedSignals[0];
                                    var channel102 = signal2.RelatedSignals[1];
                                    var channel202 = signal2.RelatedSignals[2];
                                    var channel302 = signal2.RelatedSignals[3];
                                    var channel402 = signal2.RelatedSignals[4];
                                    cmd.CommandFrame[64] = GetDuplineChannel(channel402);
                                    cmd.CommandFrame[65] = GetDuplineChannel(channel002);
                                    cmd.CommandFrame[66] = GetDuplineChannel(channel102);
                                    cmd.CommandFrame[67] = GetDuplineChannel(channel202);
                                    cmd.CommandFrame[68] = GetDuplineChannel(channel302);
                                    var dimmerSetup2 = Module.Properties[OptionFamilies.Module_Dimmer2] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup2 = new BitArray(8);
                                    byteDimmerSetup2 = SetDimmerControlType(dimmerSetup2);
                                    cmd.CommandFrame[69] = ConvertToByte(byteDimmerSetup2);
                                    cmd.CommandFrame[70] = ConvertToByte(dimmerSetup2.DimStartSpeedS1);
                                    cmd.CommandFrame[71] = ConvertToByte(dimmerSetup2.DimStopSpeedS1);
                                    cmd.CommandFrame[72] = ConvertToByte(dimmerSetup2.DimStartSpeedS2);
                                    cmd.CommandFrame[73] = ConvertToByte(dimmerSetup2.DimStopSpeedS2);
                                    cmd.CommandFrame[74] = ConvertToByte(dimmerSetup2.DimStartSpeedS3);
                                    cmd.CommandFrame[75] = ConvertToByte(dimmerSetup2.DimStopSpeedS3);
                                    cmd.CommandFrame[76] = ConvertToByte(dimmerSetup2.DimStartSpeedS4);
                                    cmd.CommandFrame[77] = ConvertToByte(dimmerSetup2.DimStopSpeedS4);
                                    cmd.CommandFrame[78] = ConvertToByte(dimmerSetup2.DimStartSpeedS5);
                                    cmd.CommandFrame[79] = ConvertToByte(dimmerSetup2.DimStopSpeedS5);
                                    cmd.CommandFrame[80] = ConvertToByte(dimmerSetup2.RampSpeed);
                                    cmd.CommandFrame[81] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[82] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[83] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[84] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[85] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[86] = signal2.GetGroupAsByte();
                                    cmd.CommandFrame[87] = GetDimmerCourve(dimMaxAndMin2.One.CurrentValue);
                                    cmd.CommandFrame[88] = GetDimmerCourve(dimMaxAndMin2.Two.CurrentValue);
                                    cmd.CommandFrame[89] = GetDimmerCourve(dimMaxAndMin2.Tree.CurrentValue);
                                    cmd.CommandFrame[90] = GetDimmerCourve(dimMaxAndMin2.Four.CurrentValue);
                                    cmd.CommandFrame[91] = GetDimmerCourve(dimMaxAndMin2.Five.CurrentValue);
                                    cmd.CommandFrame[92] = GetDimmerCourve(dimMaxAndMin2.Six.CurrentValue);
                                    // Channel 3 fills the block at 96 with input signal 2 and
                                    // Module_Dimmer3.
                                    var signal3 = Module.ProvidedSignals[SignalDirections.Input][2];
                                    var dimMaxAndMin3 = signal3.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel003 = signal3.RelatedSignals[0];
                                    var channel103 = signal3.RelatedSignals[1];
                                    var channel203 = signal3.RelatedSignals[2];
                                    var channel303 = signal3.RelatedSignals[3];
                                    var channel403 = signal3.RelatedSignals[4];
                                    cmd.CommandFrame[96] = GetDuplineChannel(channel403);
                                    cmd.CommandFrame[97] = GetDuplineChannel(channel003);
                                    cmd.CommandFrame[98] = GetDuplineChannel(channel103);
                                    cmd.CommandFrame[99] = GetDuplineChannel(channel203);
                                    cmd.CommandFrame[100] = GetDuplineChannel(channel303);
                                    var dimmerSetup3 = Module.Properties[OptionFamilies.Module_Dimmer3] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup3 = new BitArray(8);
                                    byteDimmerSetup3 = SetDimmerControlType(dimmerSetup3);
                                    cmd.CommandFrame[101] = ConvertToByte(byteDimmerSetup3);
                                    cmd.CommandFrame[102] = ConvertToByte(dimmerSetup3.DimStartSpeedS1);
                                    cmd.CommandFrame[103] = ConvertToByte(dimmerSetup3.DimStopSpeedS1);
                                    cmd.CommandFrame[104] = ConvertToByte(dimmerSetup3.DimStartSpeedS2);
                                    cmd.CommandFrame[105] = ConvertToByte(dimmerSetup3.DimStopSpeedS2);
                                    cmd.CommandFrame[106] = ConvertToByte(dimmerSetup3.DimStartSpeedS3);
                                    cmd.CommandFrame[107] = ConvertToByte(dimmerSetup3.DimStopSpeedS3);
                                    cmd.CommandFrame[108] = ConvertToByte(dimmerSetup3.DimStartSpeedS4);
                                    cmd.CommandFrame[109] = ConvertToByte(dimmerSetup3.DimStopSpeedS4);
                                    cmd.CommandFrame[110] = ConvertToByte(dimmerSetup3.DimStartSpeedS5);
                                    cmd.CommandFrame[111] = ConvertToByte(dimmerSetup3.DimStopSpeedS5);
                                    cmd.CommandFrame[112] = ConvertToByte(dimmerSetup3.RampSpeed);
                                    cmd.CommandFrame[113] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[114] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[115] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[116] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[117] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[118] = signal3.GetGroupAsByte();
                                    cmd.CommandFrame[119] = GetDimmerCourve(dimMaxAndMin3.One.CurrentValue);
                                    cmd.CommandFrame[120] = GetDimmerCourve(dimMaxAndMin3.Two.CurrentValue);
                                    cmd.CommandFrame[121] = GetDimmerCourve(dimMaxAndMin3.Tree.CurrentValue);
                                    cmd.CommandFrame[122] = GetDimmerCourve(dimMaxAndMin3.Four.CurrentValue);
                                    cmd.CommandFrame[123] = GetDimmerCourve(dimMaxAndMin3.Five.CurrentValue);
                                    cmd.CommandFrame[124] = GetDimmerCourve(dimMaxAndMin3.Six.CurrentValue);
                                    // Channel 4 fills the block at 128 with input signal 3 and
                                    // Module_Dimmer4; its curve ends at byte 156, the last index
                                    // written in this group.
                                    var signal4 = Module.ProvidedSignals[SignalDirections.Input][3];
                                    var dimMaxAndMin4 = signal4.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel004 = signal4.RelatedSignals[0];
                                    var channel104 = signal4.RelatedSignals[1];
                                    var channel204 = signal4.RelatedSignals[2];
                                    var channel304 = signal4.RelatedSignals[3];
                                    var channel404 = signal4.RelatedSignals[4];
                                    cmd.CommandFrame[128] = GetDuplineChannel(channel404);
                                    cmd.CommandFrame[129] = GetDuplineChannel(channel004);
                                    cmd.CommandFrame[130] = GetDuplineChannel(channel104);
                                    cmd.CommandFrame[131] = GetDuplineChannel(channel204);
                                    cmd.CommandFrame[132] = GetDuplineChannel(channel304);
                                    var dimmerSetup4 = Module.Properties[OptionFamilies.Module_Dimmer4] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup4 = new BitArray(8);
                                    byteDimmerSetup4 = SetDimmerControlType(dimmerSetup4);
                                    cmd.CommandFrame[133] = ConvertToByte(byteDimmerSetup4);
                                    cmd.CommandFrame[134] = ConvertToByte(dimmerSetup4.DimStartSpeedS1);
                                    cmd.CommandFrame[135] = ConvertToByte(dimmerSetup4.DimStopSpeedS1);
                                    cmd.CommandFrame[136] = ConvertToByte(dimmerSetup4.DimStartSpeedS2);
                                    cmd.CommandFrame[137] = ConvertToByte(dimmerSetup4.DimStopSpeedS2);
                                    cmd.CommandFrame[138] = ConvertToByte(dimmerSetup4.DimStartSpeedS3);
                                    cmd.CommandFrame[139] = ConvertToByte(dimmerSetup4.DimStopSpeedS3);
                                    cmd.CommandFrame[140] = ConvertToByte(dimmerSetup4.DimStartSpeedS4);
                                    cmd.CommandFrame[141] = ConvertToByte(dimmerSetup4.DimStopSpeedS4);
                                    cmd.CommandFrame[142] = ConvertToByte(dimmerSetup4.DimStartSpeedS5);
                                    cmd.CommandFrame[143] = ConvertToByte(dimmerSetup4.DimStopSpeedS5);
                                    cmd.CommandFrame[144] = ConvertToByte(dimmerSetup4.RampSpeed);
                                    cmd.CommandFrame[145] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[146] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[147] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[148] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[149] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[150] = signal4.GetGroupAsByte();
                                    cmd.CommandFrame[151] = GetDimmerCourve(dimMaxAndMin4.One.CurrentValue);
                                    cmd.CommandFrame[152] = GetDimmerCourve(dimMaxAndMin4.Two.CurrentValue);
                                    cmd.CommandFrame[153] = GetDimmerCourve(dimMaxAndMin4.Tree.CurrentValue);
                                    cmd.CommandFrame[154] = GetDimmerCourve(dimMaxAndMin4.Four.CurrentValue);
                                    cmd.CommandFrame[155] = GetDimmerCourve(dimMaxAndMin4.Five.CurrentValue);
                                    cmd.CommandFrame[156] = GetDimmerCourve(dimMaxAndMin4.Six.CurrentValue);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                            // Revision group 3,4 uses 159 bytes with the same four blocks, each
                            // extended at offsets 29 and 30 by a 0 and the channel of one extra
                            // input signal, 4 to 7.
                            case "3,4":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 159);
                                    // The 0xFF prefill again covers bytes 4 to 31 and the single
                                    // unwritten byte at the end of each of the first three blocks,
                                    // 63, 95 and 127.
                                    int index = 0;
                                    var values = cmd.CommandFrame;
                                    foreach (var _ in values)
                                    {
                                        cmd.CommandFrame[index] = 0xFF;
                                        index++;
                                    }

                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    var signal1 = Module.ProvidedSignals[SignalDirections.Input][0];
                                    var dimMaxAndMin1 = signal1.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel001 = signal1.RelatedSignals[0];
                                    var channel101 = signal1.RelatedSignals[1];
                                    var channel201 = signal1.RelatedSignals[2];
                                    var channel301 = signal1.RelatedSignals[3];
                                    var channel401 = signal1.RelatedSignals[4];
                                    cmd.CommandFrame[32] = GetDuplineChannel(channel401);
                                    cmd.CommandFrame[33] = GetDuplineChannel(channel001);
                                    cmd.CommandFrame[34] = GetDuplineChannel(channel101);
                                    cmd.CommandFrame[35] = GetDuplineChannel(channel201);
                                    cmd.CommandFrame[36] = GetDuplineChannel(channel301);
                                    var dimmerSetup1 = Module.Properties[OptionFamilies.Module_Dimmer1] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup1 = new BitArray(8);
                                    byteDimmerSetup1 = SetDimmerControlType(dimmerSetup1);
                                    cmd.CommandFrame[37] = ConvertToByte(byteDimmerSetup1);
                                    cmd.CommandFrame[38] = ConvertToByte(dimmerSetup1.DimStartSpeedS1);
                                    cmd.CommandFrame[39] = ConvertToByte(dimmerSetup1.DimStopSpeedS1);
                                    cmd.CommandFrame[40] = ConvertToByte(dimmerSetup1.DimStartSpeedS2);
                                    cmd.CommandFrame[41] = ConvertToByte(dimmerSetup1.DimStopSpeedS2);
                                    cmd.CommandFrame[42] = ConvertToByte(dimmerSetup1.DimStartSpeedS3);
                                    cmd.CommandFrame[43] = ConvertToByte(dimmerSetup1.DimStopSpeedS3);
                                    cmd.CommandFrame[44] = ConvertToByte(dimmerSetup1.DimStartSpeedS4);
                                    cmd.CommandFrame[45] = ConvertToByte(dimmerSetup1.DimStopSpeedS4);
                                    cmd.CommandFrame[46] = ConvertToByte(dimmerSetup1.DimStartSpeedS5);
                                    cmd.CommandFrame[47] = ConvertToByte(dimmerSetup1.DimStopSpeedS5);
                                    cmd.CommandFrame[48] = ConvertToByte(dimmerSetup1.RampSpeed);
                                    cmd.CommandFrame[49] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[50] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[51] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[52] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[53] = ConvertToByte(dimmerSetup1.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[54] = signal1.GetGroupAsByte();
                                    cmd.CommandFrame[55] = GetDimmerCourve(dimMaxAndMin1.One.CurrentValue);
                                    cmd.CommandFrame[56] = GetDimmerCourve(dimMaxAndMin1.Two.CurrentValue);
                                    cmd.CommandFrame[57] = GetDimmerCourve(dimMaxAndMin1.Tree.CurrentValue);
                                    cmd.CommandFrame[58] = GetDimmerCourve(dimMaxAndMin1.Four.CurrentValue);
                                    cmd.CommandFrame[59] = GetDimmerCourve(dimMaxAndMin1.Five.CurrentValue);
                                    cmd.CommandFrame[60] = GetDimmerCourve(dimMaxAndMin1.Six.CurrentValue);
                                    // Offsets 29 and 30 of block 1: a 0, then the channel of input
                                    // signal 4.
                                    cmd.CommandFrame[61] = 0;
                                    cmd.CommandFrame[62] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][4]);
                                    var signal2 = Module.ProvidedSignals[SignalDirections.Input][1];
                                    var dimMaxAndMin2 = signal2.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel002 = signal2.RelatedSignals[0];
                                    var channel102 = signal2.RelatedSignals[1];
                                    var channel202 = signal2.RelatedSignals[2];
                                    var channel302 = signal2.RelatedSignals[3];
                                    var channel402 = signal2.RelatedSignals[4];
                                    cmd.CommandFrame[64] = GetDuplineChannel(channel402);
                                    cmd.CommandFrame[65] = GetDuplineChannel(channel002);
                                    cmd.CommandFrame[66] = GetDuplineChannel(channel102);
                                    cmd.CommandFrame[67] = GetDuplineChannel(channel202);
                                    cmd.CommandFrame[68] = GetDuplineChannel(channel302);
                                    var dimmerSetup2 = Module.Properties[OptionFamilies.Module_Dimmer2] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup2 = new BitArray(8);
                                    byteDimmerSetup2 = SetDimmerControlType(dimmerSetup2);
                                    cmd.CommandFrame[69] = ConvertToByte(byteDimmerSetup2);
                                    cmd.CommandFrame[70] = ConvertToByte(dimmerSetup2.DimStartSpeedS1);
                                    cmd.CommandFrame[71] = ConvertToByte(dimmerSetup2.DimStopSpeedS1);
                                    cmd.CommandFrame[72] = ConvertToByte(dimmerSetup2.DimStartSpeedS2);
                                    cmd.CommandFrame[73] = ConvertToByte(dimmerSetup2.DimStopSpeedS2);
                                    cmd.CommandFrame[74] = ConvertToByte(dimmerSetup2.DimStartSpeedS3);
                                    cmd.CommandFrame[75] = ConvertToByte(dimmerSetup2.DimStopSpeedS3);
                                    cmd.CommandFrame[76] = ConvertToByte(dimmerSetup2.DimStartSpeedS4);
                                    cmd.CommandFrame[77] = ConvertToByte(dimmerSetup2.DimStopSpeedS4);
                                    cmd.CommandFrame[78] = ConvertToByte(dimmerSetup2.DimStartSpeedS5);
                                    cmd.CommandFrame[79] = ConvertToByte(dimmerSetup2.DimStopSpeedS5);
                                    cmd.CommandFrame[80] = ConvertToByte(dimmerSetup2.RampSpeed);
                                    cmd.CommandFrame[81] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[82] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[83] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[84] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[85] = ConvertToByte(dimmerSetup2.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[86] = signal2.GetGroupAsByte();
                                    cmd.CommandFrame[87] = GetDimmerCourve(dimMaxAndMin2.One.CurrentValue);
                                    cmd.CommandFrame[88] = GetDimmerCourve(dimMaxAndMin2.Two.CurrentValue);
                                    cmd.CommandFrame[89] = GetDimmerCourve(dimMaxAndMin2.Tree.CurrentValue);
                                    cmd.CommandFrame[90] = GetDimmerCourve(dimMaxAndMin2.Four.CurrentValue);
                                    cmd.CommandFrame[91] = GetDimmerCourve(dimMaxAndMin2.Five.CurrentValue);
                                    cmd.CommandFrame[92] = GetDimmerCourve(dimMaxAndMin2.Six.CurrentValue);
                                    // Block 2 extra bytes: a 0 and the channel of input signal 5.
                                    cmd.CommandFrame[93] = 0;
                                    cmd.CommandFrame[94] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][5]);
                                    var signal3 = Module.ProvidedSignals[SignalDirections.Input][2];
                                    var dimMaxAndMin3 = signal3.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel003 = signal3.RelatedSignals[0];
                                    var channel103 = signal3.RelatedSignals[1];
                                    var channel203 = signal3.RelatedSignals[2];
                                    var channel303 = signal3.RelatedSignals[3];
                                    var channel403 = signal3.RelatedSignals[4];
                                    cmd.CommandFrame[96] = GetDuplineChannel(channel403);
                                    cmd.CommandFrame[97] = GetDuplineChannel(channel003);
                                    cmd.CommandFrame[98] = GetDuplineChannel(channel103);
                                    cmd.CommandFrame[99] = GetDuplineChannel(channel203);
                                    cmd.CommandFrame[100] = GetDuplineChannel(channel303);
                                    var dimmerSetup3 = Module.Properties[OptionFamilies.Module_Dimmer3] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup3 = new BitArray(8);
                                    byteDimmerSetup3 = SetDimmerControlType(dimmerSetup3);
                                    cmd.CommandFrame[101] = ConvertToByte(byteDimmerSetup3);
                                    cmd.CommandFrame[102] = ConvertToByte(dimmerSetup3.DimStartSpeedS1);
                                    cmd.CommandFrame[103] = ConvertToByte(dimmerSetup3.DimStopSpeedS1);
                                    cmd.CommandFrame[104] = ConvertToByte(dimmerSetup3.DimStartSpeedS2);
                                    cmd.CommandFrame[105] = ConvertToByte(dimmerSetup3.DimStopSpeedS2);
                                    cmd.CommandFrame[106] = ConvertToByte(dimmerSetup3.DimStartSpeedS3);
                                    cmd.CommandFrame[107] = ConvertToByte(dimmerSetup3.DimStopSpeedS3);
                                    cmd.CommandFrame[108] = ConvertToByte(dimmerSetup3.DimStartSpeedS4);
                                    cmd.CommandFrame[109] = ConvertToByte(dimmerSetup3.DimStopSpeedS4);
                                    cmd.CommandFrame[110] = ConvertToByte(dimmerSetup3.DimStartSpeedS5);
                                    cmd.CommandFrame[111] = ConvertToByte(dimmerSetup3.DimStopSpeedS5);
                                    cmd.CommandFrame[112] = ConvertToByte(dimmerSetup3.RampSpeed);
                                    cmd.CommandFrame[113] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[114] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[115] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[116] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[117] = ConvertToByte(dimmerSetup3.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[118] = signal3.GetGroupAsByte();
                                    cmd.CommandFrame[119] = GetDimmerCourve(dimMaxAndMin3.One.CurrentValue);
                                    cmd.CommandFrame[120] = GetDimmerCourve(dimMaxAndMin3.Two.CurrentValue);
                                    cmd.CommandFrame[121] = GetDimmerCourve(dimMaxAndMin3.Tree.CurrentValue);
                                    cmd.CommandFrame[122] = GetDimmerCourve(dimMaxAndMin3.Four.CurrentValue);
                                    cmd.CommandFrame[123] = GetDimmerCourve(dimMaxAndMin3.Five.CurrentValue);
                                    cmd.CommandFrame[124] = GetDimmerCourve(dimMaxAndMin3.Six.CurrentValue);
                                    // Block 3 extra bytes: a 0 and the channel of input signal 6.
                                    cmd.CommandFrame[125] = 0;
                                    cmd.CommandFrame[126] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][6]);
                                    var signal4 = Module.ProvidedSignals[SignalDirections.Input][3];
                                    var dimMaxAndMin4 = signal4.AvailableOptions[SignalModalities.Out_Real_Dimmer_0_10][0] as Options.OptionSixRangeValued<Double>;
                                    var channel004 = signal4.RelatedSignals[0];
                                    var channel104 = signal4.RelatedSignals[1];
                                    var channel204 = signal4.RelatedSignals[2];
                                    var channel304 = signal4.RelatedSignals[3];
                                    var channel404 = signal4.RelatedSignals[4];
                                    cmd.CommandFrame[128] = GetDuplineChannel(channel404);
                                    cmd.CommandFrame[129] = GetDuplineChannel(channel004);
                                    cmd.CommandFrame[130] = GetDuplineChannel(channel104);
                                    cmd.CommandFrame[131] = GetDuplineChannel(channel204);
                                    cmd.CommandFrame[132] = GetDuplineChannel(channel304);
                                    var dimmerSetup4 = Module.Properties[OptionFamilies.Module_Dimmer4] as Options.OptionDimmerModule;
                                    BitArray byteDimmerSetup4 = new BitArray(8);
                                    byteDimmerSetup4 = SetDimmerControlType(dimmerSetup4);
                                    cmd.CommandFrame[133] = ConvertToByte(byteDimmerSetup4);
                                    cmd.CommandFrame[134] = ConvertToByte(dimmerSetup4.DimStartSpeedS1);
                                    cmd.CommandFrame[135] = ConvertToByte(dimmerSetup4.DimStopSpeedS1);
                                    cmd.CommandFrame[136] = ConvertToByte(dimmerSetup4.DimStartSpeedS2);
                                    cmd.CommandFrame[137] = ConvertToByte(dimmerSetup4.DimStopSpeedS2);
                                    cmd.CommandFrame[138] = ConvertToByte(dimmerSetup4.DimStartSpeedS3);
                                    cmd.CommandFrame[139] = ConvertToByte(dimmerSetup4.DimStopSpeedS3);
                                    cmd.CommandFrame[140] = ConvertToByte(dimmerSetup4.DimStartSpeedS4);
                                    cmd.CommandFrame[141] = ConvertToByte(dimmerSetup4.DimStopSpeedS4);
                                    cmd.CommandFrame[142] = ConvertToByte(dimmerSetup4.DimStartSpeedS5);
                                    cmd.CommandFrame[143] = ConvertToByte(dimmerSetup4.DimStopSpeedS5);
                                    cmd.CommandFrame[144] = ConvertToByte(dimmerSetup4.RampSpeed);
                                    cmd.CommandFrame[145] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS1);
                                    cmd.CommandFrame[146] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS2);
                                    cmd.CommandFrame[147] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS3);
                                    cmd.CommandFrame[148] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS4);
                                    cmd.CommandFrame[149] = ConvertToByte(dimmerSetup4.DimSceneDefaultValueS5);
                                    cmd.CommandFrame[150] = signal4.GetGroupAsByte();
                                    cmd.CommandFrame[151] = GetDimmerCourve(dimMaxAndMin4.One.CurrentValue);
                                    cmd.CommandFrame[152] = GetDimmerCourve(dimMaxAndMin4.Two.CurrentValue);
                                    cmd.CommandFrame[153] = GetDimmerCourve(dimMaxAndMin4.Tree.CurrentValue);
                                    cmd.CommandFrame[154] = GetDimmerCourve(dimMaxAndMin4.Four.CurrentValue);
                                    cmd.CommandFrame[155] = GetDimmerCourve(dimMaxAndMin4.Five.CurrentValue);
                                    cmd.CommandFrame[156] = GetDimmerCourve(dimMaxAndMin4.Six.CurrentValue);
                                    // Block 4 ends the frame with a 0 in byte 157 and the channel
                                    // of input signal 7 in byte 158, so this group needs eight
                                    // input signals.
                                    cmd.CommandFrame[157] = 0;
                                    cmd.CommandFrame[158] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][7]);
                                    btnCmds.Add(cmd);
                                    break;
                                }

                            default:
                                return btnCmds;
                        }

                        break;
                    }
                // Two-channel relay layout for revision group 0,1,2,3,4,5,6,7: channels of inputs
                // 0 and 1, the installation's DmdTime, the four-bit relay setup and the cycling
                // times, 10 bytes.
                case "SH2RE16A2E230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3,4,5,6,7":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 10);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0]);
                                    cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1]);
                                    cmd.CommandFrame[6] = ConvertToByte(FENTATIA.Model.Installation.Installation.GetInstance().Document.DmdTime);
                                    BitArray byteRelaySetup = new BitArray(8);
                                    Options.OptionReleModule releSetup = Module.Properties[OptionFamilies.Module_Rele] as Options.OptionReleModule;
                                    // The helper repeats the two-bit fail-state code for two
                                    // outputs, so Off gives 5 and On gives 10; the BitArray made
                                    // on the line above is replaced by its result.
                                    byteRelaySetup = GetReleParameterForSDRUPCONFIG(releSetup);
                                    cmd.CommandFrame[7] = ConvertToByte(byteRelaySetup);
                                    // Bytes 8 and 9 carry the cycling on and off values, converted
                                    // by the overload matching their type.
                                    cmd.CommandFrame[8] = ConvertToByte(releSetup.CyclingOn);
                                    cmd.CommandFrame[9] = ConvertToByte(releSetup.CyclingOff);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }
                        break;
                    }
                // Only the header and the DmdTime byte are written for this part number; bytes 4,
                // 5 and 7 to 9 keep the frame's initial contents.
                case "SH2EM16A230":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3,4,5,6,7":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 10);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[6] = ConvertToByte(FENTATIA.Model.Installation.Installation.GetInstance().Document.DmdTime);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }
                        break;
                    }
                case "SB2REP230":
                    {
                        switch (fwRevChange)
                        {
                            // Six bytes for revision group 0,1: header, the channel of output 0
                            // and a diagnostic byte.
                            case "0,1":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 6);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Output][0]);
                                    var repeaterOption = Module.Properties[OptionFamilies.Module_Diagnostic_Status] as Options.OptionDiagnosticModuleRepeaterStatus;
                                    // Byte 5 is written only when the diagnostic property is an
                                    // OptionDiagnosticModuleRepeaterStatus, as 1 when
                                    // ChannelWithGoodDiagnosticStatus is true and 0 otherwise;
                                    // without it byte 5 keeps its initial contents.
                                    if (repeaterOption != null)
                                    {
                                        BitArray byteRepeaterVal = new BitArray(8);
                                        byteRepeaterVal[0] = repeaterOption.ChannelWithGoodDiagnosticStatus;
                                        cmd.CommandFrame[5] = ConvertToByte(byteRepeaterVal);
                                    }

                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }
                        break;
                    }
                // Five bytes for revision group 0,1,2,3: the header and the channel of input
                // signal 0.
                case "BDA_RE13A_U":
                    {
                        switch (fwRevChange)
                        {
                            case "0,1,2,3":
                                {
                                    CommandBase cmd = new CommandBase(AvailableCommands.None, 5);
                                    cmd.CommandFrame[0] = Module.SinLow;
                                    cmd.CommandFrame[1] = Module.SinMed;
                                    cmd.CommandFrame[2] = Module.SinHigh;
                                    cmd.CommandFrame[3] = Module.AddressAsByte();
                                    cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0]);
                                    btnCmds.Add(cmd);
                                    break;
                                }
                        }
                        break;
                    }
                    // An if replaces the inner switch here: revision group 0,1,2,3,4 gives eight
                    // bytes with the channels of inputs 0 to 3, any other group adds nothing.
                    case "SH2RE16A4":
                        {
                            if (fwRevChange == "0,1,2,3,4")
                            {
                                CommandBase cmd = new CommandBase(AvailableCommands.None, 8);
                                cmd.CommandFrame[0] = Module.SinLow;
                                cmd.CommandFrame[1] = Module.SinMed;
                                cmd.CommandFrame[2] = Module.SinHigh;
                                cmd.CommandFrame[3] = Module.AddressAsByte();
                                cmd.CommandFrame[4] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][0]);
                                cmd.CommandFrame[5] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][1]);
                                cmd.CommandFrame[6] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][2]);
                                cmd.CommandFrame[7] = GetDuplineChannel(Module.ProvidedSignals[SignalDirections.Input][3]);
                                btnCmds.Add(cmd);
                            }
                            break;
                        }

            }

            // Reached by every case that ends with break and by unknown part numbers, which return
            // the list still empty.
            return btnCmds;
        }

        /// <summary>
        /// Maps a curve point from a 1..10 scale to a percentage, (current - 1) / 9 × 100, then
        /// ConvertToByte rounds and clamps it: 1 gives 0, 4 gives 33.33 sent as 33, 5.5 gives 50
        /// and 10 gives 100, while values below 1 give 0.
        /// </summary>
        private static byte GetDimmerCourve(double current)
        {
            double curr = current - 1;
            double curr1 = curr / 9;
            double curr2 = curr1 * 100;
            return ConvertToByte(curr2);
        }

        /// <summary>
        /// Returns true when a function consuming the signal is FN__Rollerblind001,
        /// FN__Rollerblind002 or FN__WindowControl001 and its ControlledOutput item consumes a
        /// signal whose providing module has Revision.Current below 4. Other functions, and
        /// consumed ids that do not resolve to a Signal, are ignored; no match returns false.
        /// </summary>
        private static  Boolean IsModuleUsedWithOldMotors(Interfaces.ISignal iSignal)
        {
            Boolean modDetected = false;
            // The list comes from the function-usage helper, so the answer follows which functions
            // consume this signal in the current installation model.
            IList<Interfaces.IFunction> function = Helpers.FunctionSignalUseHelper.GetFunctionThatConsumeSignal(iSignal);
            if (function.Count > 0)
            {
                foreach (Interfaces.IFunction func in function)
                {
                    // The outer test narrows to the three part numbers; the inner chain repeats it
                    // only to pick the right ControlledOutput key.
                    if (func.PartNumber == "FN__Rollerblind001" || func.PartNumber == "FN__Rollerblind002" || func.PartNumber == "FN__WindowControl001")
                    {
                        if (func.PartNumber == "FN__Rollerblind001")
                        {
                            var result = func.FunctionItems;

                            // The ControlledOutput item is looked up by the text of its enum value
                            // and cast to FunctionItemSignal; each consumed signal id is then
                            // resolved through the installation held by Configurator.
                            foreach (ConsumedSignal.ConsumedSignalObject eleFunc in  (result[PredefinedFunctions.FnRollerblind001.FItems.ControlledOutput.ToString()] as FunctionItemSignal).ConsumedSignals())
                            {
                                Signal signal = Configurator.Installation[eleFunc.SignalId] as Signal;
                                if (signal != null)
                                {
                                    // A revision of 3 or lower sets the flag; break leaves only
                                    // this function's loop, and the outer loop goes on but cannot
                                    // turn the result back to false.
                                    if (signal.Provider.Revision.Current < 4)
                                    {
                                        modDetected = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (func.PartNumber == "FN__Rollerblind002")
                        {
                            // Same check for FN__Rollerblind002, using that function's own
                            // ControlledOutput key.
                            foreach (ConsumedSignal.ConsumedSignalObject eleFunc in (func.FunctionItems[PredefinedFunctions.FnRollerblind002.FItems.ControlledOutput.ToString()] as FunctionItemSignal).ConsumedSignals())
                            {
                                Signal signal = Configurator.Installation[eleFunc.SignalId] as Signal;
                                if (signal != null)
                                {
                                    if (signal.Provider.Revision.Current < 4)
                                    {
                                        modDetected = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (func.PartNumber == "FN__WindowControl001")
                        {
                            // Same check for FN__WindowControl001.
                            foreach (ConsumedSignal.ConsumedSignalObject eleFunc in (func.FunctionItems[PredefinedFunctions.FnWindowControl001.FItems.ControlledOutput.ToString()] as FunctionItemSignal).ConsumedSignals())
                            {
                                Signal signal = Configurator.Installation[eleFunc.SignalId] as Signal;
                                if (signal != null)
                                {
                                    if (signal.Provider.Revision.Current < 4)
                                    {
                                        modDetected = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            return modDetected;
        }

        /// <summary>
        /// Builds a relay setup byte with one two-bit code repeated in bits 0-1 and 2-3; the flags
        /// are tested in the order Memory, On, Off, Cycle and the first true one wins. Memory gives
        /// 0, On 10 (0x0A), Off 5 and Cycle 15, and with no flag set the byte stays 0. Within each
        /// pair the bit order is the reverse of the SH2SSTRI424 layout, where On is 1 and Off is 2.
        /// </summary>
        private static BitArray GetReleParameterForSDRUPCONFIG(Options.OptionReleModule tmpReleSetup)
            {
                BitArray byteReleSetup = new BitArray(8);
                if (tmpReleSetup.FailStateMemory)
                {
                    byteReleSetup[0] = false;
                    byteReleSetup[1] = false;
                    byteReleSetup[2] = false;
                    byteReleSetup[3] = false;
                }
                else if (tmpReleSetup.FailStateOn)
                {
                    byteReleSetup[0] = false;
                    byteReleSetup[1] = true;
                    byteReleSetup[2] = false;
                    byteReleSetup[3] = true;
                }
                else if (tmpReleSetup.FailStateOff)
                {
                    byteReleSetup[0] = true;
                    byteReleSetup[1] = false;
                    byteReleSetup[2] = true;
                    byteReleSetup[3] = false;
                }
                else if (tmpReleSetup.FailStateCycle)
                {
                    byteReleSetup[0] = true;
                    byteReleSetup[1] = true;
                    byteReleSetup[2] = true;
                    byteReleSetup[3] = true;
                }
                return byteReleSetup;
            }

            /// <summary>
            /// Same code as GetReleParameterForSDRUPCONFIG repeated over all four bit pairs: Memory
            /// 0, On 0xAA (170), Off 0x55 (85) and Cycle 0xFF (255); with no flag set the byte is
            /// 0.
            /// </summary>
            private static BitArray GetReleParameterForSDRUPCONFIG4RELE(Options.OptionReleModule tmpReleSetup)
            {
                BitArray byteReleSetup = new BitArray(8);
                if (tmpReleSetup.FailStateMemory)
                {
                    byteReleSetup[0] = false;
                    byteReleSetup[1] = false;
                    byteReleSetup[2] = false;
                    byteReleSetup[3] = false;
                    byteReleSetup[4] = false;
                    byteReleSetup[5] = false;
                    byteReleSetup[6] = false;
                    byteReleSetup[7] = false;
                }
                else if (tmpReleSetup.FailStateOn)
                {
                    byteReleSetup[0] = false;
                    byteReleSetup[1] = true;
                    byteReleSetup[2] = false;
                    byteReleSetup[3] = true;
                    byteReleSetup[4] = false;
                    byteReleSetup[5] = true;
                    byteReleSetup[6] = false;
                    byteReleSetup[7] = true;
                }
                else if (tmpReleSetup.FailStateOff)
                {
                    byteReleSetup[0] = true;
                    byteReleSetup[1] = false;
                    byteReleSetup[2] = true;
                    byteReleSetup[3] = false;
                    byteReleSetup[4] = true;
                    byteReleSetup[5] = false;
                    byteReleSetup[6] = true;
                    byteReleSetup[7] = false;
                }
                else if (tmpReleSetup.FailStateCycle)
                {
                    byteReleSetup[0] = true;
                    byteReleSetup[1] = true;
                    byteReleSetup[2] = true;
                    byteReleSetup[3] = true;
                    byteReleSetup[4] = true;
                    byteReleSetup[5] = true;
                    byteReleSetup[6] = true;
                    byteReleSetup[7] = true;

                }
                return byteReleSetup;
            }

            /// <summary>
            /// Packs dimmer options into one byte: bits 0 to 2 select the load type, the first true
            /// among RLC (0), LED1 (1), LED2 (2) and LED3 (3), all clear when none is set; bits 3
            /// to 7 copy DisableHWProtection, Dim_Fail_StateAlwaysOn, Dim_Fail_StateAlwaysOff,
            /// DimPermitsChangeScene and DimPermitsSaveScene. LED2 with hardware protection
            /// disabled and scene saving permitted gives 2 + 8 + 128 = 138.
            /// </summary>
            private static BitArray SetDimmerControlType(Options.OptionDimmerModule tmpDimmerSetup)
            {
                BitArray byteDimmerSetup = new BitArray(8);
                if (tmpDimmerSetup.LoadTypeRLC)
                {
                    byteDimmerSetup[0] = false;
                    byteDimmerSetup[1] = false;
                    byteDimmerSetup[2] = false;
                }

                else if (tmpDimmerSetup.LoadTypeLED1)
                {
                    byteDimmerSetup[0] = true;
                    byteDimmerSetup[1] = false;
                    byteDimmerSetup[2] = false;
                }

                else if (tmpDimmerSetup.LoadTypeLED2)
                {
                    byteDimmerSetup[0] = false;
                    byteDimmerSetup[1] = true;
                    byteDimmerSetup[2] = false;
                }

                else if (tmpDimmerSetup.LoadTypeLED3)
                {
                    byteDimmerSetup[0] = true;
                    byteDimmerSetup[1] = true;
                    byteDimmerSetup[2] = false;
                }

                // The flag bits are set after the load type whatever branch ran, and they touch
                // only bits 3 to 7, so the load-type code stays intact.
                byteDimmerSetup[3] = tmpDimmerSetup.DisableHWProtection;
                byteDimmerSetup[4] = tmpDimmerSetup.Dim_Fail_StateAlwaysOn;
                byteDimmerSetup[5] = tmpDimmerSetup.Dim_Fail_StateAlwaysOff;
                byteDimmerSetup[6] = tmpDimmerSetup.DimPermitsChangeScene;
                byteDimmerSetup[7] = tmpDimmerSetup.DimPermitsSaveScene;
                return byteDimmerSetup;
            }

        /// <summary>
        /// Same byte as SetDimmerControlType with two more load types that use bit 2: LED4 gives 4
        /// and LED5 gives 5. RLC and then LED1 to LED3 still take priority when several load flags
        /// are set.
        /// </summary>
        private static BitArray SetDimmerControlTypeV6(Options.OptionDimmerModule tmpDimmerSetup)
        {
            BitArray byteDimmerSetup = new BitArray(8);
            if (tmpDimmerSetup.LoadTypeRLC)
            {
                byteDimmerSetup[0] = false;
                byteDimmerSetup[1] = false;
                byteDimmerSetup[2] = false;
            }

            else if (tmpDimmerSetup.LoadTypeLED1)
            {
                byteDimmerSetup[0] = true;
                byteDimmerSetup[1] = false;
                byteDimmerSetup[2] = false;
            }

            else if (tmpDimmerSetup.LoadTypeLED2)
            {
                byteDimmerSetup[0] = false;
                byteDimmerSetup[1] = true;
                byteDimmerSetup[2] = false;
            }

            else if (tmpDimmerSetup.LoadTypeLED3)
            {
                byteDimmerSetup[0] = true;
                byteDimmerSetup[1] = true;
                byteDimmerSetup[2] = false;
            }

            else if (tmpDimmerSetup.LoadTypeLED4)
            {
                byteDimmerSetup[0] = false;
                byteDimmerSetup[1] = false;
                byteDimmerSetup[2] = true;
            }
            
            else if (tmpDimmerSetup.LoadTypeLED5)
            {
                byteDimmerSetup[0] = true;
                byteDimmerSetup[1] = false;
                byteDimmerSetup[2] = true;
            }


            // The five flag bits are identical to the older helper, so only bits 0 to 2 differ
            // between revision groups 5 and 6.
            byteDimmerSetup[3] = tmpDimmerSetup.DisableHWProtection;
            byteDimmerSetup[4] = tmpDimmerSetup.Dim_Fail_StateAlwaysOn;
            byteDimmerSetup[5] = tmpDimmerSetup.Dim_Fail_StateAlwaysOff;
            byteDimmerSetup[6] = tmpDimmerSetup.DimPermitsChangeScene;
            byteDimmerSetup[7] = tmpDimmerSetup.DimPermitsSaveScene;
            return byteDimmerSetup;
        }

        /// <summary>
        /// Appends a one-byte frame holding the revision's TypeFamily to the base-class family
        /// list.
        /// </summary>
        protected override void OnGenerateModuleFamilyCommand()
        {
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.TypeFamily;

            this.CommandsModuleFamily.Add(cmd);
        }

        /// <summary>
        /// Appends a one-byte frame holding the revision's TypeSubFamily to the subfamily list.
        /// </summary>
        protected override void OnGenerateModuleSubFamilyCommand()
        {
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.TypeSubFamily;

            this.CommandsModuleSubFamily.Add(cmd);
        }

        /// <summary>
        /// Appends a one-byte frame holding the revision's MinFwRevision to the minimum firmware
        /// revision list.
        /// </summary>
        protected override void OnGenerateModuleMinFwRevisionCommand()
        {
            CommandBase cmd = new CommandBase(AvailableCommands.None, 1);
            cmd.CommandFrame[0] = Module.Revision.MinFwRevision;

            this.CommandsModuleMinFwRevision.Add(cmd);
        }

        /// <summary>
        /// Encodes how one input is read: bit 6 copies the Signal_Normally_DefaultOpen selection,
        /// bit 7 marks switch mode, bit 5 marks any mode other than push button or switch, and in
        /// switch mode bits 0 to 4 carry the Signal_Filter_0_15 choice. A push button whose
        /// selection is true gives 64, and a switch with filter 5 and selection true gives 5 + 64 +
        /// 128 = 197.
        /// </summary>
        private static byte ManageConfigurationByteForSH2INDI424(Interfaces.ISignal signal)
        {
            BitArray byteRelaySetup = new BitArray(8);

            // Push button mode reads only the default-open selection; a filter option is ignored,
            // and bits 5 and 7 are cleared.
            if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_PushButton)
            {
                foreach (var op in signal.OptionsForCurrentWorkMode)
                {
                    if (op.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                    {
                        // An option of the right family but another type makes the cast null and
                        // is skipped instead of throwing.
                        var optionD = op as Options.OptionExclusiveSelectionValued<bool>;
                        if (optionD != null)
                        {
                            byteRelaySetup[6] = optionD.SelectedValue;
                        }
                    }
                }

                byteRelaySetup[5] = false;
                byteRelaySetup[7] = false;
            }
            else if (signal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                // Switch mode reads both the default-open selection and the filter; if an option
                // appears more than once, the last one seen decides the bits it sets.
                foreach (var op in signal.OptionsForCurrentWorkMode)
                {
                    if (op.OptionFamily == OptionFamilies.Signal_Normally_DefaultOpen)
                    {
                        var optionD = op as Options.OptionExclusiveSelectionValued<bool>;
                        if (optionD != null)
                        {
                            byteRelaySetup[6] = optionD.SelectedValue;
                        }
                    }
                    else
                    {
                        if (op.OptionFamily == OptionFamilies.Signal_Filter_0_15)
                        {
                            var optionV = op as Options.OptionExclusiveSelectionValued<int>;
                            if (optionV != null)
                            {
                                // Only filter values 0, 5 and 15 are mapped, each to its own
                                // binary value in bits 0 to 3 with bit 4 clear; any other
                                // selection leaves bits 0 to 4 at 0, the same as filter 0.
                                switch (optionV.SelectedValue)
                                {
                                    case 0:
                                        byteRelaySetup[0] = false;
                                        byteRelaySetup[1] = false;
                                        byteRelaySetup[2] = false;
                                        byteRelaySetup[3] = false;
                                        byteRelaySetup[4] = false;
                                        break;
                                    case 5:
                                        byteRelaySetup[0] = true;
                                        byteRelaySetup[1] = false;
                                        byteRelaySetup[2] = true;
                                        byteRelaySetup[3] = false;
                                        byteRelaySetup[4] = false;
                                        break;
                                    case 15:
                                        byteRelaySetup[0] = true;
                                        byteRelaySetup[1] = true;
                                        byteRelaySetup[2] = true;
                                        byteRelaySetup[3] = true;
                                        byteRelaySetup[4] = false;
                                        break;
                                }
                            }
                        }
                    }
                }

                // Bit 7 set with bit 5 clear marks switch mode, so a switch byte is always at
                // least 128.
                byteRelaySetup[5] = false;
                byteRelaySetup[7] = true;
            }
            else
            {
                // Any other work mode sets bit 5 alone, giving 32, without reading the signal's
                // options.
                byteRelaySetup[5] = true;
                byteRelaySetup[7] = false;
            }

            // The BitArray always has eight bits here, so ConvertToByte never takes its length
            // fallback.
            return ConvertToByte(byteRelaySetup);
        }

    }
}
