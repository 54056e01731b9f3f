using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ModulesEEprom;
using FENTATIA.Model.Management.ModulesEEprom.Tokens;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Response;
using FENTATIA.Model.Options;
using FENTATIA.Model.Serializations.ModuleConfiguration.Commands;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    /// <summary>
    ///     Configurator for EnvironmentalSensors Modules
    /// </summary>
    internal class EnvironmentalSensors : Configurator
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EnvironmentalSensors" /> class.
        /// </summary>
        /// <param name="mod">The module.</param>
        public EnvironmentalSensors(Module mod) : base(mod)
        {
        }

        /// <summary>
        ///     Sets the address commands.
        /// </summary>
        protected override void OnGenerateSetAddressCommands()
        {
            // The address command carries the bus address and the three SIN bytes that identify
            // this module.
            Cmd_S1 addressCommand = new Cmd_S1();
            addressCommand.Address = Module.AddressAsByte();
            addressCommand.MacA = Module.SinLow;
            addressCommand.MacB = Module.SinMed;
            addressCommand.MacC = Module.SinHigh;
            this.CommandsConfigureAddress.Add(addressCommand);
        }

        /// <summary>
        ///     Sets the guide light bits (from bit 4 on) of the output signals that have a compiled channel.
        /// </summary>
        /// <param name="module"> Module Current</param>
        /// <param name="p"> Number of output signals to check</param>
        /// <param name="guidelight"> Guide light bits</param>
        private static void LedCommandEnable(Module module, int p, ref BitArray guidelight)
        {
            // p must not exceed 4, because bit i + 4 must stay within the 8-bit array. The module
            // must also provide at least p OutReal signals.
            for (int i = 0; i < p; i++)
            {
                ISignal signal = module.ProvidedSignals[SignalDirections.OutReal][i];
                Channel? channel = signal.GetCompiledChannel();
                if (channel != null)
                {
                    // An output that has a compiled channel gets its upper bit (i + 4) set.
                    // Outputs without a channel keep their bit unchanged.
                    guidelight[i + 4] = true;
                }
            }
        }

        /// <summary>
        ///     Generates the eeprom tables commands.
        /// </summary>
        protected override void OnGenerateEepromTablesCommands()
        {

            // One EEPROM table command is produced for each entry in
            // Module.Revision.Compatibility, in list order, and each is tagged with that entry as
            // its FwRevision.
            for (int i = 0; i <= this.Module.Revision.Compatibility.Count - 1; i++)
            {
                CommandEepromTable eepromTableCommand = new CommandEepromTable();
                // The consumption string is computed per compatibility entry, but every entry
                // currently yields the same text.
                eepromTableCommand.Consumption = GenerateConsumption(Module.Revision.Compatibility[i], this.Module);
                IList<ICommand> commands = new List<ICommand>();
                // The module template is requested per revision. If the response is not a
                // GetModule2AEepromFromRevisionTokenResponse, EepromTable is left unassigned, but
                // the command is still added with its FwRevision.
                var response = this.EepromManager.ProcessToken(TokenFactory.GetModule2AEepromTokenRequest(Module.UId, Module.Revision.Compatibility[i])) as GetModule2AEepromFromRevisionTokenResponse;
                if (response != null)
                {
                    // Each byte decoded from the EEPROM string is copied one-for-one into a frame
                    // of the same length.
                    var eeprom = StringToByteArray(response.Response.Eeprom);
                    CommandBase tmpCommandFromEeprom = new CommandBase(AvailableCommands.None, eeprom.Length);
                    int index = 0;
                    foreach (var item in eeprom)
                    {
                        // The frame is sized from eeprom.Length, so the bound check always passes
                        // here. It only matters if the frame size and the source ever differ.
                        if (tmpCommandFromEeprom.CommandFrame.Length > index)
                        {
                            tmpCommandFromEeprom.CommandFrame[index] = item;
                        }

                        index++;
                    }

                    commands.Add(tmpCommandFromEeprom);
                    eepromTableCommand.EepromTable = commands;
                }

                eepromTableCommand.FwRevision = Module.Revision.Compatibility[i];
                this.CommandsEEPromTables.Add(eepromTableCommand);
            }
        }

        /// <summary>
        /// The result has the form "&lt;current&gt;mA:&lt;voltage&gt;V", for example "12mA:18.5V".
        /// The invariant culture keeps '.' as the decimal separator on any locale.
        /// MinimumVoltage.Value must be present, or the access fails.
        /// </summary>
        private static string GenerateConsumption(string index, Module module)
        {
            string consumption = string.Empty;
            if (index == "0,1")
            {
                consumption = module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" +
                                    module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }
            else
            {
                consumption = module.BusLoad.BusCurrentConsumption.ToString(CultureInfo.InvariantCulture) + "mA:" +
                                    module.BusLoad.MinimumVoltage.Value.ToString(CultureInfo.InvariantCulture) + "V";
            }

            return consumption;
        }

        /// <summary>
        /// Builds the EEPROM configuration frame for one part number and one firmware-revision
        /// group. fwRevChange must match a case string exactly, for example "0,1" or
        /// "0,1,2,3,4,5,6,7". An unknown part number or revision group returns an empty list.
        /// </summary>
        internal static IList<ICommand> Generate2AEepromTableCommand(string fwRevChange, Module module)
        {
            IList<ICommand> eepromTableCommand = new List<ICommand>();
            string t = module.PartNumber;
            switch (t)
            {

                case "SHE5XLS4TH":
                case "SHA4XLS4TH":
                    switch (fwRevChange)
                    {
                        case "0,1":
                            CommandBase specificCommand1 = new CommandBase(AvailableCommands.None, 13);
                            // Frame layout for this revision group: bytes 0-2 are the SIN bytes
                            // (low, med, high), byte 3 is the bus address, bytes 4-7 are InVirtual
                            // channels 0-3, bytes 8-11 are OutReal channels 0-3, and byte 12 holds
                            // the guide-light bits.
                            specificCommand1.CommandFrame[0] = module.SinLow;
                            specificCommand1.CommandFrame[1] = module.SinMed;
                            specificCommand1.CommandFrame[2] = module.SinHigh;
                            specificCommand1.CommandFrame[3] = module.AddressAsByte();
                            // The module must provide at least four InVirtual and four OutReal
                            // signals, or these indexers throw.
                            specificCommand1.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][0]);
                            specificCommand1.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][1]);
                            specificCommand1.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][2]);
                            specificCommand1.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][3]);
                            specificCommand1.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand1.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][1]);
                            specificCommand1.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][2]);
                            specificCommand1.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][3]);
                            // Bits 0-3 carry each output's guide-light choice. LedCommandEnable
                            // then sets bits 4-7 for outputs that have a compiled channel.
                            BitArray signalguidelight = new BitArray(8);
                            int indexMo = 0;
                            //Signal Guide
                            foreach (ISignal signal in module.ProvidedSignals[SignalDirections.OutReal])
                            {
                                //Signal Guide Option
                                foreach (var optItem in signal.OptionsForCurrentWorkMode)
                                {
                                    // indexMo advances for every OutReal signal, even one without
                                    // a guide-light option. Bit n therefore always belongs to
                                    // output n. More than eight outputs would overrun the 8-bit
                                    // array.
                                    if (optItem.OptionFamily == OptionFamilies.Signal_Guide_Light)
                                    {
                                        // The option must be an
                                        // OptionExclusiveSelectionValued<bool>. Any other type
                                        // makes the 'as' cast null, and reading SelectedValue then
                                        // throws.
                                        var tmpSignalGuideLight = optItem as OptionExclusiveSelectionValued<bool>;
                                        signalguidelight[indexMo] = tmpSignalGuideLight.SelectedValue;
                                    }
                                }

                                indexMo++;
                            }

                            // This must run after the guide-light loop, because it only sets
                            // bits and would otherwise be overwritten.
                            LedCommandEnable(module, 4, ref signalguidelight);
                            specificCommand1.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(signalguidelight);
                            eepromTableCommand.Add(specificCommand1);
                            break;
                        case "2,3":
                            CommandBase specificCommand2 = new CommandBase(AvailableCommands.None, 13);
                            specificCommand2.CommandFrame[0] = module.SinLow;
                            specificCommand2.CommandFrame[1] = module.SinMed;
                            specificCommand2.CommandFrame[2] = module.SinHigh;
                            specificCommand2.CommandFrame[3] = module.AddressAsByte();
                            // This revision group adds the LED intensity to byte 12. The cast to
                            // OptionLedIntensityModule must succeed.
                            var tmpIntensityOption = module.Properties[OptionFamilies.Module_Led_Intensity] as OptionLedIntensityModule;
                            specificCommand2.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][0]);
                            specificCommand2.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][1]);
                            specificCommand2.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][2]);
                            specificCommand2.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][3]);
                            specificCommand2.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand2.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][1]);
                            specificCommand2.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][2]);
                            specificCommand2.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][3]);
                            BitArray moduleguidelight = new BitArray(8);
                            int indexMg = 0;

                            //Signal Guide
                            foreach (ISignal signal in module.ProvidedSignals[SignalDirections.OutReal])
                            {
                                //Signal Guide Option
                                foreach (var optItem in signal.OptionsForCurrentWorkMode)
                                {
                                    if (optItem.OptionFamily == OptionFamilies.Signal_Guide_Light)
                                    {
                                        var tmpSignalGuideLight = optItem as OptionExclusiveSelectionValued<bool>;
                                        moduleguidelight[indexMg] = tmpSignalGuideLight.SelectedValue;
                                    }
                                }

                                indexMg++;
                            }

                            // The order is fixed. Guide lights come first, then channel-based
                            // setting of bits 4-7, then intensity. The intensity step overwrites
                            // bits 4 and 5 last, so its value wins.
                            LedCommandEnable(module, 4, ref moduleguidelight);
                            // Bits 5:4 encode the intensity: low = 00, high = 01, auto = 10. If
                            // none of the three flags is set, bits 4 and 5 keep whatever
                            // LedCommandEnable left.
                            if (tmpIntensityOption.LowIntensity)
                            {
                                moduleguidelight[4] = false;
                                moduleguidelight[5] = false;
                            }
                            else if (tmpIntensityOption.HighIntensity)
                            {
                                moduleguidelight[4] = true;
                                moduleguidelight[5] = false;
                            }
                            else if (tmpIntensityOption.AutoIntensity)
                            {
                                moduleguidelight[4] = false;
                                moduleguidelight[5] = true;
                            }

                            specificCommand2.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(moduleguidelight);
                            eepromTableCommand.Add(specificCommand2);
                            break;
                        case "4,5":
                            CommandBase specificCommand3 = new CommandBase(AvailableCommands.None, 13);
                            specificCommand3.CommandFrame[0] = module.SinLow;
                            specificCommand3.CommandFrame[1] = module.SinMed;
                            specificCommand3.CommandFrame[2] = module.SinHigh;
                            specificCommand3.CommandFrame[3] = module.AddressAsByte();
                            // Group "4,5" uses the same layout as "2,3" and adds the LED colour in
                            // bit 7 of byte 12.
                            var tmpIntensityOption2 = module.Properties[OptionFamilies.Module_Led_Intensity] as OptionLedIntensityModule;
                            var tmpLedColor = module.Properties[OptionFamilies.Module_Led_Color] as OptionLedColor;
                            specificCommand3.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][0]);
                            specificCommand3.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][1]);
                            specificCommand3.CommandFrame[6] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][2]);
                            specificCommand3.CommandFrame[7] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][3]);
                            specificCommand3.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand3.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][1]);
                            specificCommand3.CommandFrame[10] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][2]);
                            specificCommand3.CommandFrame[11] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][3]);

                            BitArray dupMgAw5Rgbw = new BitArray(8);
                            int index5Rgbw = 0;

                            //Signal Guide
                            foreach (ISignal signal in module.ProvidedSignals[SignalDirections.OutReal])
                            {
                                //Signal Guide Option
                                foreach (var optItem in signal.OptionsForCurrentWorkMode)
                                {
                                    if (optItem.OptionFamily == OptionFamilies.Signal_Guide_Light)
                                    {
                                        var tmpSignalGuideLight = optItem as OptionExclusiveSelectionValued<bool>;
                                        dupMgAw5Rgbw[index5Rgbw] = tmpSignalGuideLight.SelectedValue;
                                    }
                                }

                                index5Rgbw++;
                            }

                            // As in the other groups, the intensity bits are written after this
                            // setting step so that they take precedence.
                            LedCommandEnable(module, 4, ref dupMgAw5Rgbw);
                            if (tmpIntensityOption2.LowIntensity)
                            {
                                dupMgAw5Rgbw[4] = false;
                                dupMgAw5Rgbw[5] = false;
                            }
                            else if (tmpIntensityOption2.HighIntensity)
                            {
                                dupMgAw5Rgbw[4] = true;
                                dupMgAw5Rgbw[5] = false;
                            }
                            else if (tmpIntensityOption2.AutoIntensity)
                            {
                                dupMgAw5Rgbw[4] = false;
                                dupMgAw5Rgbw[5] = true;
                            }

                            // Bit 7 is only ever set here, never cleared. When the colour is not
                            // white, bit 7 keeps the value left by the guide-light and channel
                            // steps.
                            if (tmpLedColor.WhiteColor)
                            {
                                dupMgAw5Rgbw[7] = true;
                            }

                            specificCommand3.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(dupMgAw5Rgbw);
                            eepromTableCommand.Add(specificCommand3);
                            break;
                        default:
                            break;
                    }

                    break;
                case "SHSUCOT":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        // This is the 16-byte frame for the CO2 sensor family. Bytes 4-7 and 8 are
                        // fixed constants for this part, and bytes 10-11 are fixed as well.
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        // Bit 0 selects the temperature unit: 0 for Celsius, 1 for Fahrenheit. Any
                        // other unit leaves bit 0 at 0, the same as Celsius.
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        // Bit 3 is inverted: it is set when CO2 calibration is disabled in the
                        // installation document.
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        // This collects the CO2-capable modules on the same network. Their count
                        // and this module's rank feed bytes 14 and 15. The part-number list must
                        // stay identical across all the CO2 cases, or modules would number
                        // themselves inconsistently.
                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        string tmpNetwork = module.GetNetworkEnum();
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        // The ranking follows the order in which GetElement returns the elements.
                        // If that order changes, the slot each module receives changes too.
                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            // Each distinct UId is numbered once, starting at 1. Modules with
                            // address 0 are skipped and receive no number. For example, A (address
                            // 5), B (address 0) and C (address 7) become A=1 and C=2.
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            // After the counter reaches 255 it is reset to 1, so the next module
                            // gets 2 and numbers repeat from then on. This keeps the counter
                            // within byte range.
                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        // Sorting by rank does not affect the lookup below, which goes by UId.
                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        // Byte 14 is the number of ranked modules clamped to the range 2-8. See
                        // ManageMaxCo2ScanForCO2Module.
                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        // A module with address 0 is not ranked, so for it byte 15 is not written
                        // here.
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            // The 1-based rank becomes a slot from 0 to 7 that wraps every eight
                            // modules. Rank 1 gives 0, rank 8 gives 7, rank 10 gives 1.
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUCOTH":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        string tmpNetwork = module.GetNetworkEnum();
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUCOTL":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        // The L variants replace the fixed bytes 4-7 with the two CO2 thresholds
                        // taken from OptionCO2Module.
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        // Each threshold is written low byte first. For example, 1000 (0x03E8) is
                        // stored as 0xE8 followed by 0x03. Bits above 16 are dropped.
                        specificCommand.CommandFrame[4] = (byte)((tmpOption.GreenToYellowThreshold) & 0x00ff);
                        specificCommand.CommandFrame[5] = (byte)((tmpOption.GreenToYellowThreshold >> 8) & 0x00ff);
                        specificCommand.CommandFrame[6] = (byte)((tmpOption.YellowToRedThreshold) & 0x00ff);
                        specificCommand.CommandFrame[7] = (byte)((tmpOption.YellowToRedThreshold >> 8) & 0x00ff);
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        string tmpNetwork = module.GetNetworkEnum();
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUCOTHL":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        specificCommand.CommandFrame[4] = (byte)((tmpOption.GreenToYellowThreshold) & 0x00ff);
                        specificCommand.CommandFrame[5] = (byte)((tmpOption.GreenToYellowThreshold >> 8) & 0x00ff);
                        specificCommand.CommandFrame[6] = (byte)((tmpOption.YellowToRedThreshold) & 0x00ff);
                        specificCommand.CommandFrame[7] = (byte)((tmpOption.YellowToRedThreshold >> 8) & 0x00ff);
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        string tmpNetwork = module.GetNetworkEnum();
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUT":
                    // The temperature-only parts use the group string "0,1,2,3,4,5,6", without the
                    // 7 used by the CO2 parts.
                    if (fwRevChange == "0,1,2,3,4,5,6")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        // The temperature-only parts take no part in CO2 ranking. Bytes 14 and 15
                        // are fixed at 1 and 0.
                        specificCommand.CommandFrame[14] = Convert.ToByte(1);
                        specificCommand.CommandFrame[15] = Convert.ToByte(0);

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUTH":
                    if (fwRevChange == "0,1,2,3,4,5,6")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(15);

                        //_fixed
                        specificCommand.CommandFrame[9] = 0; //sera settato con il valore in showmasterprocess
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        specificCommand.CommandFrame[14] = Convert.ToByte(1);
                        specificCommand.CommandFrame[15] = Convert.ToByte(0);

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUCOTD":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        // The backlight timeout is stored halved, using integer division, so 31
                        // becomes 15. Convert.ToByte throws OverflowException when the halved
                        // value exceeds 255, that is, for a timeout of 512 or more.
                        specificCommand.CommandFrame[8] = Convert.ToByte(tmpOption.BackLightTimeout / 2);

                        // Byte 9 selects the home screen: 1 for temperature, 2 for CO2 on this
                        // part. If neither flag is set, byte 9 is not written.
                        if (tmpOption.HomeTemperature)
                        {
                            specificCommand.CommandFrame[9] = 1; //Display home
                        }
                        else if (tmpOption.HomeCO2)
                        {
                            specificCommand.CommandFrame[9] = 2;
                        }

                        specificCommand.CommandFrame[10] = 1;
                        // Byte 11 differs between the display variants: 2 here, 3 for SHSUCOTHD
                        // and 1 for SHSUTD.
                        specificCommand.CommandFrame[11] = 2;

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        // The display variants scope the ranking search to the network owned by
                        // the module's sub-master. The other CO2 parts use
                        // module.GetNetworkEnum(). Changing either one changes which modules are
                        // counted.
                        string tmpNetwork = Installation.NetRepos.GetNetwork(module).SubMaster.OwnedNetwork;
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUCOTHD":
                    if (fwRevChange == "0,1,2,3,4,5,6,7")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(tmpOption.BackLightTimeout / 2);

                        if (tmpOption.HomeTemperature)
                        {
                            specificCommand.CommandFrame[9] = 1; //Display home
                        }
                        else if (tmpOption.HomeCO2)
                        {
                            // On this part the codes differ: CO2 is 3 and humidity is 2, while on
                            // SHSUCOTD CO2 is 2.
                            specificCommand.CommandFrame[9] = 3;
                        }
                        else if (tmpOption.HomeHumidity)
                        {
                            specificCommand.CommandFrame[9] = 2;
                        }

                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 3;

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        ModulesSearchCriteria criteria = new ModulesSearchCriteria();
                        string tmpNetwork = Installation.NetRepos.GetNetwork(module).SubMaster.OwnedNetwork;
                        criteria.AttachToNetwork = tmpNetwork;
                        criteria.PartNumber = module.PartNumber;
                        criteria.AddPartNumber("SHSUCOTL");
                        criteria.AddPartNumber("SHSUCOT");
                        criteria.AddPartNumber("SHSUCOTH");
                        criteria.AddPartNumber("SHSUCOTHL");
                        criteria.AddPartNumber("SHSUCOTD");
                        criteria.AddPartNumber("SHSUCOTHD");

                        IList<IElement> tmpListElement = Installation.GetInstance().GetElement(criteria);
                        Dictionary<int, int> elementsOrderedByUniqueId = new Dictionary<int, int>();
                        int progCounter = 0;
                        foreach (IElement element in tmpListElement)
                        {
                            if (!elementsOrderedByUniqueId.ContainsKey(element.UId) && ((Module)element).AddressAsByte() != 0)
                            {
                                elementsOrderedByUniqueId.Add(element.UId, (progCounter += 1));
                            }

                            if (progCounter >= 255)
                            {
                                progCounter = 1;
                            }
                        }

                        var elementsOrderedByUniqueIdSorted = elementsOrderedByUniqueId.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);

                        specificCommand.CommandFrame[14] = Convert.ToByte(ManageMaxCo2ScanForCO2Module(elementsOrderedByUniqueId.Count));
                        if (elementsOrderedByUniqueIdSorted.ContainsKey(module.UId))
                        {
                            specificCommand.CommandFrame[15] = Convert.ToByte((elementsOrderedByUniqueIdSorted[module.UId] - 1) % 8);
                        }

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUTD":
                    if (fwRevChange == "0,1,2,3,4,5,6")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        // Only the backlight timeout is read from the CO2 option on this part. The
                        // home screen is always temperature.
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(tmpOption.BackLightTimeout / 2);

                        //Display HOME Temperature
                        specificCommand.CommandFrame[9] = 1;

                        //_fixed
                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 1;
                        //_fixed

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        specificCommand.CommandFrame[14] = Convert.ToByte(1);
                        specificCommand.CommandFrame[15] = Convert.ToByte(0);

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;
                case "SHSUTHD":
                    if (fwRevChange == "0,1,2,3,4,5,6")
                    {
                        CommandBase specificCommand = new CommandBase(AvailableCommands.None, 16);
                        specificCommand.CommandFrame[0] = module.SinLow;
                        specificCommand.CommandFrame[1] = module.SinMed;
                        specificCommand.CommandFrame[2] = module.SinHigh;
                        specificCommand.CommandFrame[3] = module.AddressAsByte();
                        var tmpOption = module.Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
                        specificCommand.CommandFrame[4] = 32; //MODE_GUIDLINE_COLOR_0
                        specificCommand.CommandFrame[5] = 3; //MODE_GUIDLINE_COLOR_1
                        specificCommand.CommandFrame[6] = 176;
                        specificCommand.CommandFrame[7] = 4;
                        specificCommand.CommandFrame[8] = Convert.ToByte(tmpOption.BackLightTimeout / 2);

                        // The home-screen codes are 1 for temperature and 2 for humidity. With
                        // neither flag set, byte 9 is not written.
                        if (tmpOption.HomeTemperature)
                        {
                            specificCommand.CommandFrame[9] = 1; //Display home
                        }
                        else if (tmpOption.HomeHumidity)
                        {
                            specificCommand.CommandFrame[9] = 2;
                        }

                        specificCommand.CommandFrame[10] = 1;
                        specificCommand.CommandFrame[11] = 2;

                        BitArray cmdByteOn14Co2 = new BitArray(8);
                        if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Celsius)
                        {
                            cmdByteOn14Co2[0] = false; //C
                        }
                        else if (Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.Fahrenheit)
                        {
                            cmdByteOn14Co2[0] = true; //F
                        }

                        cmdByteOn14Co2[1] = true; //Co2 Value On Led;
                        cmdByteOn14Co2[2] = true; //Temperature on display
                        cmdByteOn14Co2[3] = !Installation.GetInstance().Document.Co2CalibrationEnable;

                        specificCommand.CommandFrame[12] = ModuleConfigurationExtensions.ConvertToByte(cmdByteOn14Co2);
                        specificCommand.CommandFrame[13] = Convert.ToByte(0);

                        specificCommand.CommandFrame[14] = Convert.ToByte(1);
                        specificCommand.CommandFrame[15] = Convert.ToByte(0);

                        eepromTableCommand.Add(specificCommand);
                    }

                    break;

                case "SHPINNI2":
                    // Only revision group "0,1,2" is built. Any other string returns an empty list
                    // for this part.
                    if (fwRevChange == "0,1,2")
                    {
                        // The frame is 6 bytes: SIN bytes and address, then one configuration byte
                        // per thermistor input.
                        CommandBase specificCommand1 = new CommandBase(AvailableCommands.None, 6);
                        specificCommand1.CommandFrame[0] = module.SinLow;
                        specificCommand1.CommandFrame[1] = module.SinMed;
                        specificCommand1.CommandFrame[2] = module.SinHigh;
                        specificCommand1.CommandFrame[3] = module.AddressAsByte();

                        //read modules environmental option
                        OptionThermistorModule tOption =
                            module.ProvidedSignals[SignalDirections.InVirtual][0]
                                .AvailableOptions[SignalModalities.In_Real_Analogue_Thermistor][0] as
                                OptionThermistorModule;
                        // Each input uses the first option in its thermistor modality. The module
                        // must provide at least two InVirtual signals, each with such an option.
                        OptionThermistorModule tmOption =
                            module.ProvidedSignals[SignalDirections.InVirtual][1]
                                .AvailableOptions[SignalModalities.In_Real_Analogue_Thermistor][0] as
                                OptionThermistorModule;
                        specificCommand1.CommandFrame[4] = ManageThermistorOption(tOption);
                        specificCommand1.CommandFrame[5] = ManageThermistorOption(tmOption);
                        eepromTableCommand.Add(specificCommand1);
                    }

                    break;
                case "SH2RE1A424":
                    switch (fwRevChange)
                    {
                        case "0,1":
                            // Frame layout for revisions "0,1": SIN bytes and address, OutReal
                            // channels 0-3 in bytes 4-7, fail-state bits in byte 8, and the
                            // cycling on/off times in bytes 9-10.
                            CommandBase specificCommand1 = new CommandBase(AvailableCommands.None, 11);
                            specificCommand1.CommandFrame[0] = module.SinLow;
                            specificCommand1.CommandFrame[1] = module.SinMed;
                            specificCommand1.CommandFrame[2] = module.SinHigh;
                            specificCommand1.CommandFrame[3] = module.AddressAsByte();
                            specificCommand1.CommandFrame[4] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand1.CommandFrame[5] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][1]);
                            specificCommand1.CommandFrame[6] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][2]);
                            specificCommand1.CommandFrame[7] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][3]);
                            OptionReleModule tmpReleSetup1 =
                                module.Properties[OptionFamilies.Module_Rele] as OptionReleModule;
                            BitArray bitMDO21 = new BitArray(8);
                            // Bits 1:0 encode the relay fail state: memory = 00, on = 01, off =
                            // 10, cycle = 11. If no flag is set, both bits stay 0, the same as
                            // memory.
                            if (tmpReleSetup1.FailStateMemory)
                            {
                                bitMDO21[0] = false;
                                bitMDO21[1] = false;
                            }
                            else if (tmpReleSetup1.FailStateOn)
                            {
                                bitMDO21[0] = true;
                                bitMDO21[1] = false;
                            }
                            else if (tmpReleSetup1.FailStateOff)
                            {
                                bitMDO21[0] = false;
                                bitMDO21[1] = true;
                            }
                            else if (tmpReleSetup1.FailStateCycle)
                            {
                                bitMDO21[0] = true;
                                bitMDO21[1] = true;
                            }

                            specificCommand1.CommandFrame[8] = ConvertToByte(bitMDO21);
                            specificCommand1.CommandFrame[9] = Convert.ToByte(tmpReleSetup1.CyclingOn);
                            specificCommand1.CommandFrame[10] = Convert.ToByte(tmpReleSetup1.CyclingOff);
                            eepromTableCommand.Add(specificCommand1);
                            break;
                        case "2":
                            // Revision "2" extends the frame to 14 bytes. Byte 11 is 0, and bytes
                            // 12-13 hold the fire-damper timeout.
                            CommandBase specificCommand2 = new CommandBase(AvailableCommands.None, 14);
                            specificCommand2.CommandFrame[0] = module.SinLow;
                            specificCommand2.CommandFrame[1] = module.SinMed;
                            specificCommand2.CommandFrame[2] = module.SinHigh;
                            specificCommand2.CommandFrame[3] = module.AddressAsByte();
                            specificCommand2.CommandFrame[4] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand2.CommandFrame[5] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][1]);
                            specificCommand2.CommandFrame[6] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][2]);
                            specificCommand2.CommandFrame[7] =
                                GetDuplineChannel(
                                    module.ProvidedSignals[SignalDirections.OutReal][3]);
                            OptionReleModule tmpReleSetup2 =
                                module.Properties[OptionFamilies.Module_Rele] as OptionReleModule;
                            BitArray bitMDO21N = new BitArray(8);
                            if (tmpReleSetup2.FailStateMemory)
                            {
                                bitMDO21N[0] = false;
                                bitMDO21N[1] = false;
                            }
                            else if (tmpReleSetup2.FailStateOn)
                            {
                                bitMDO21N[0] = true;
                                bitMDO21N[1] = false;
                            }
                            else if (tmpReleSetup2.FailStateOff)
                            {
                                bitMDO21N[0] = false;
                                bitMDO21N[1] = true;
                            }
                            else if (tmpReleSetup2.FailStateCycle)
                            {
                                bitMDO21N[0] = true;
                                bitMDO21N[1] = true;
                            }

                            specificCommand2.CommandFrame[8] = ConvertToByte(bitMDO21N);
                            specificCommand2.CommandFrame[9] = Convert.ToByte(tmpReleSetup2.CyclingOn);
                            specificCommand2.CommandFrame[10] = Convert.ToByte(tmpReleSetup2.CyclingOff);
                            // SingleOrDefault throws InvalidOperationException if the module
                            // carries more than one FireDamperModuleOptions. If there is none,
                            // bytes 12-13 are not written.
                            var fireDamperOption = module.AvailableOptions.SingleOrDefault(o => o is FireDamperModuleOptions) as FireDamperModuleOptions;
                            specificCommand2.CommandFrame[11] = 0;
                            if (fireDamperOption != null)
                            {
                                // The timeout is stored low byte first. For example, 300 (0x012C)
                                // is stored as 0x2C followed by 0x01.
                                specificCommand2.CommandFrame[12] = (byte)((fireDamperOption.SelectedTimeout.Value) & 0x00ff);
                                specificCommand2.CommandFrame[13] = (byte)((fireDamperOption.SelectedTimeout.Value >> 8) & 0x00ff);
                            }

                            eepromTableCommand.Add(specificCommand2);
                            break;
                        default:
                            break;
                    }

                    break;
                case "SHA4XLS4P90L":
                case "SHE5XLS4P90L":

                    switch (fwRevChange)
                    {
                        case "0,1,2":
                        {
                            // The 20-byte PIR frame: bytes 4-5 are InVirtual channels 6-7, bytes
                            // 6-7 are defaults, byte 8 is the OutReal channel, byte 9 holds the
                            // LED flags, bytes 10-15 hold the presence and movement parameters,
                            // and bytes 16-19 are InVirtual channels 0-3. At least eight InVirtual
                            // signals are required.
                            CommandBase specificCommand = new CommandBase(AvailableCommands.None, 20);

                            //Cmd_CC
                            BitArray commandCC = new BitArray(8);
                            var tmpOption = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                            commandCC[0] = tmpOption.WhiteLedGuideLight;
                            commandCC[1] = tmpOption.WhiteLedPresence;
                            commandCC[2] = tmpOption.WhiteLedMovment;
                            commandCC[3] = tmpOption.BlueLedMovment;
                            commandCC[4] = tmpOption.BlueLedPresence;

                            /*{ CMD_P  };   (Modbus Command, Fixed equal to 0x06)*/
                            /*{ CMD_DA };   (Modbus Command, fixed equal to 0xB0)*/
                            /*{ CMD_DB };   (Modbus Command, fixed equal to 0x04) */
                            /*{ CMD_DC };   (Device Command, fixed equal to 0x42)*/

                            // F_POWER_PRESENCE MEASURE_MODE;//CMD_DD  - (0=Apsolute mode 1=Diff Mode)
                            byte cmdDD = 0;
                            // The threshold occupies bits 0-6, and bit 7 is set when PresenceA is
                            // false. For example, threshold 20 gives 20 (0x14) in A mode and 148
                            // (0x94) otherwise. In that second case a threshold above 127 makes
                            // Convert.ToByte throw OverflowException.
                            if (tmpOption.PresenceA)
                            {
                                cmdDD = Convert.ToByte(tmpOption.PresenceThreshold);

                            }
                            else
                            {
                                cmdDD = Convert.ToByte(tmpOption.PresenceThreshold + 0x80);
                            }

                            byte cmdDE = Convert.ToByte(tmpOption.PresencePirPulses);
                            byte cmdDF = Convert.ToByte(tmpOption.PresenceWindow);
                            byte cmdE0;
                            // This uses the same encoding as presence: bit 7 is set when MovementA
                            // is false.
                            if (tmpOption.MovementA)
                            {
                                cmdE0 = Convert.ToByte(tmpOption.MovmentThreshold);
                            }
                            else
                            {
                                cmdE0 = Convert.ToByte(tmpOption.MovmentThreshold + 0x80);
                            }

                            byte cmdE1 = Convert.ToByte(tmpOption.MovmentPirPulses);
                            byte cmdE2 = Convert.ToByte(tmpOption.MovmentWindow);

                            specificCommand.CommandFrame[0] = module.SinLow;
                            specificCommand.CommandFrame[1] = module.SinMed;
                            specificCommand.CommandFrame[2] = module.SinHigh;
                            specificCommand.CommandFrame[3] = module.AddressAsByte();
                            specificCommand.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][6]);
                            specificCommand.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][7]);
                            specificCommand.CommandFrame[6] = DEFAULTBYTEVALUE;
                            specificCommand.CommandFrame[7] = DEFAULTBYTEVALUE;
                            specificCommand.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][0]);
                            specificCommand.CommandFrame[9] = ModuleConfigurationExtensions.ConvertToByte(commandCC);
                            specificCommand.CommandFrame[10] = cmdDD;
                            specificCommand.CommandFrame[11] = cmdDE;
                            specificCommand.CommandFrame[12] = cmdDF;
                            specificCommand.CommandFrame[13] = cmdE0;
                            specificCommand.CommandFrame[14] = cmdE1;
                            specificCommand.CommandFrame[15] = cmdE2;
                            specificCommand.CommandFrame[16] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][0]);
                            specificCommand.CommandFrame[17] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][1]);
                            specificCommand.CommandFrame[18] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][2]);
                            specificCommand.CommandFrame[19] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][3]);

                            eepromTableCommand.Add(specificCommand);

                            break;
                        }
                        case "3,4":
                        {
                            // Revisions "3,4" use a 24-byte frame. The channels in bytes 4-5 move
                            // to InVirtual 5-6, byte 9 becomes InVirtual 7, the LED byte moves to
                            // 10, and the alarm parameters are added in bytes 17-19. Every
                            // parameter after byte 9 sits one position later than in "0,1,2".
                            CommandBase specificCommand = new CommandBase(AvailableCommands.None, 24);
                            // The 'as' cast yields null if InVirtual 0 is not a Signal. That value
                            // feeds byte 20.
                            Signal signalIn = module.ProvidedSignals[SignalDirections.InVirtual][0] as Signal;

                            //Cmd_CC
                            BitArray commandCA = new BitArray(8);
                            var tmpOption = module.Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;
                            commandCA[0] = tmpOption.WhiteLedGuideLight;
                            commandCA[1] = tmpOption.WhiteLedPresence;
                            commandCA[2] = tmpOption.WhiteLedMovment;
                            commandCA[3] = tmpOption.BlueLedMovment;
                            commandCA[4] = tmpOption.BlueLedPresence;

                            // Bits 6:5 encode the intensity: low = 00, high = 01, auto = 10. If no
                            // flag is set, both bits stay 0. Bit 7 is the blue alarm LED.
                            if (tmpOption.LowIntensity)
                            {
                                commandCA[5] = false;
                                commandCA[6] = false;
                            }
                            else if (tmpOption.HighIntensity)
                            {
                                commandCA[5] = true;
                                commandCA[6] = false;
                            }
                            else if (tmpOption.AutoIntensity)
                            {
                                commandCA[5] = false;
                                commandCA[6] = true;
                            }

                            commandCA[7] = tmpOption.BlueLedAlarm;

                            /*{ CMD_P  };   (Modbus Command, Fixed equal to 0x06)*/
                            /*{ CMD_DA };   (Modbus Command, fixed equal to 0xB0)*/
                            /*{ CMD_DB };   (Modbus Command, fixed equal to 0x04) */
                            /*{ CMD_DC };   (Device Command, fixed equal to 0x42)*/

                            // F_POWER_PRESENCE MEASURE_MODE;//CMD_DD  - (0=Apsolute mode 1=Diff Mode)
                            byte cmdDD = 0;
                            if (tmpOption.PresenceA)
                            {
                                cmdDD = Convert.ToByte(tmpOption.PresenceThreshold);
                            }
                            else
                            {
                                cmdDD = Convert.ToByte(tmpOption.PresenceThreshold + 0x80);
                            }

                            byte cmdDE = Convert.ToByte(tmpOption.PresencePirPulses);
                            byte cmdDF = Convert.ToByte(tmpOption.PresenceWindow);
                            byte cmdE0;
                            if (tmpOption.MovementA)
                            {
                                cmdE0 = Convert.ToByte(tmpOption.MovmentThreshold);
                            }
                            else
                            {
                                cmdE0 = Convert.ToByte(tmpOption.MovmentThreshold + 0x80);
                            }

                            byte cmdE1 = Convert.ToByte(tmpOption.MovmentPirPulses);
                            byte cmdE2 = Convert.ToByte(tmpOption.MovmentWindow);
                            byte cmdE3;
                            // The alarm threshold follows the presence encoding: bit 7 is set when
                            // AlarmA is false, and the threshold must not exceed 127 in that case.
                            if (tmpOption.AlarmA)
                            {
                                cmdE3 = Convert.ToByte(tmpOption.AlarmThreshold);
                            }
                            else
                            {
                                cmdE3 = Convert.ToByte(tmpOption.AlarmThreshold + 0x80);
                            }

                            byte cmdE4 = Convert.ToByte(tmpOption.AlarmPirPulses);
                            byte cmdE5 = Convert.ToByte(tmpOption.AlarmWindow);

                            specificCommand.CommandFrame[0] = module.SinLow;
                            specificCommand.CommandFrame[1] = module.SinMed;
                            specificCommand.CommandFrame[2] = module.SinHigh;
                            specificCommand.CommandFrame[3] = module.AddressAsByte();

                            /// Signal InVirtual 5! \n
                            specificCommand.CommandFrame[4] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][5]);

                            /// Signal InVirtual 6! \n
                            specificCommand.CommandFrame[5] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][6]);
                            specificCommand.CommandFrame[6] = DEFAULTBYTEVALUE;
                            specificCommand.CommandFrame[7] = DEFAULTBYTEVALUE;

                            /// Signal OutReal 0! \n
                            specificCommand.CommandFrame[8] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.OutReal][0]);

                            /// Signal InVirtual 7! \n
                            specificCommand.CommandFrame[9] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][7]);
                            specificCommand.CommandFrame[10] = ModuleConfigurationExtensions.ConvertToByte(commandCA);
                            specificCommand.CommandFrame[11] = cmdDD;
                            specificCommand.CommandFrame[12] = cmdDE;
                            specificCommand.CommandFrame[13] = cmdDF;
                            specificCommand.CommandFrame[14] = cmdE0;
                            specificCommand.CommandFrame[15] = cmdE1;
                            specificCommand.CommandFrame[16] = cmdE2;
                            specificCommand.CommandFrame[17] = cmdE3;
                            specificCommand.CommandFrame[18] = cmdE4;
                            specificCommand.CommandFrame[19] = cmdE5;

                            specificCommand.CommandFrame[20] = GetDuplineChannel(signalIn);
                            specificCommand.CommandFrame[21] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][1]);
                            specificCommand.CommandFrame[22] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][2]);
                            specificCommand.CommandFrame[23] = GetDuplineChannel(module.ProvidedSignals[SignalDirections.InVirtual][3]);
                            eepromTableCommand.Add(specificCommand);
                            break;
                        }
                        default:
                            break;
                    }

                    break;
                default:
                    break;
            }

            return eepromTableCommand;
        }

        /// <summary>
        /// Bit 0 selects the wider temperature range and bit 1 selects the Pt1000 sensor. The
        /// results are Ni1000 narrow = 0, Ni1000 wide = 1, Pt1000 narrow = 2 and Pt1000 wide = 3.
        /// Any other combination returns 0.
        /// </summary>
        private static byte ManageThermistorOption(OptionThermistorModule thermistorOpt)
        {
            BitArray cmd = new BitArray(8);
            if (thermistorOpt.TemperatureRange30130 && thermistorOpt.Ni1000)
            {
                // Default configuration: Ni1000, all bits cleared.
            }
            else if (thermistorOpt.TemperatureRange30250 && thermistorOpt.Ni1000)
            {
                // Extended temperature range with Ni1000 sensor.
                cmd[0] = true;
            }
            else if (thermistorOpt.TemperatureRange30130 && thermistorOpt.Pt1000)
            {
                // Module is programmed to read resistance as a PT 1000 sensor.
                cmd[1] = true;
            }
            else if (thermistorOpt.TemperatureRange30250 && thermistorOpt.Pt1000)
            {
                cmd[0] = true;
                cmd[1] = true;
            }

            // The bits are packed with the local ConvertToByte, so bit 0 ends up as the least
            // significant bit.
            return ConvertToByte(cmd);
        }

        /// <summary>
        /// Generates the module family command.
        /// </summary>
        protected override void OnGenerateModuleFamilyCommand()
        {
            CommandBase moduleFamilyCommand = new CommandBase(AvailableCommands.None, 1);
            // This is a single-byte frame holding the family code from the module revision.
            moduleFamilyCommand.CommandFrame[0] = Module.Revision.TypeFamily;
            this.CommandsModuleFamily.Add(moduleFamilyCommand);
        }

        /// <summary>
        /// Generates the module sub family command.
        /// </summary>
        protected override void OnGenerateModuleSubFamilyCommand()
        {
            CommandBase moduleSubFamilyCommand = new CommandBase(AvailableCommands.None, 1);
            moduleSubFamilyCommand.CommandFrame[0] = Module.Revision.TypeSubFamily;
            this.CommandsModuleSubFamily.Add(moduleSubFamilyCommand);
        }

        /// <summary>
        /// Generates the module minimal firmware revision command.
        /// </summary>
        protected override void OnGenerateModuleMinFwRevisionCommand()
        {
            CommandBase moduleMinFwRevCommand = new CommandBase(AvailableCommands.None, 1);
            moduleMinFwRevCommand.CommandFrame[0] = Module.Revision.MinFwRevision;
            this.CommandsModuleMinFwRevision.Add(moduleMinFwRevCommand);
        }

        /// <summary>
        /// Gets the data length for diagnostic signal.
        /// </summary>
        /// <param name="dataLength">Length of the data.</param>
        /// <returns>Data for command</returns>
        private string GetDiagnosticSignalLenght(DiagnosticInfoDigitalModule.DataLength dataLength)
        {
            // Returns the data length in bytes as text: Byte = "1", Word = "2", DWord = "4", QWord
            // = "8". An unlisted value returns an empty string.
            string result = string.Empty;
            switch (dataLength)
            {
                case DiagnosticInfoDigitalModule.DataLength.Byte:
                    result = "1";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.Word:
                    result = "2";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.DWord:
                    result = "4";
                    break;
                case DiagnosticInfoDigitalModule.DataLength.QWord:
                    result = "8";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Clamps the module count to the range 2-8. For example, 0 or 1 gives 2, 5 gives 5 and 12
        /// gives 8. A negative count also falls to the default of 8.
        /// </summary>
        private static int ManageMaxCo2ScanForCO2Module(int numberOfModules)
        {
            int result = 0;
            switch (numberOfModules)
            {
                case 0:
                    result = 2;
                    break;
                case 1:
                    result = 2;
                    break;
                case 2:
                    result = 2;
                    break;
                case 3:
                    result = 3;
                    break;
                case 4:
                    result = 4;
                    break;
                case 5:
                    result = 5;
                    break;
                case 6:
                    result = 6;
                    break;
                case 7:
                    result = 7;
                    break;
                case 8:
                    result = 8;
                    break;
                default:
                    result = 8;
                    break;
            }

            return result;
        }

        private bool getModuleBackLight(Module Module)
        {
            // Returns false when the module has no property map or no white guide-light entry.
            // Otherwise the entry must be an OptionSingleValued<bool>.
            if (Module.Properties == null || !Module.Properties.ContainsKey(OptionFamilies.Module_WhiteGuideLight))
            {
                return false;
            }

            return (Module.Properties[OptionFamilies.Module_WhiteGuideLight] as OptionSingleValued<bool>).CurrentValue;
        }

        /// <summary>
        /// Convert BitArray to byte
        /// </summary>
        /// <param name="bits">bit to convert</param>
        /// <returns>byte</returns>
        private static byte ConvertToByte(BitArray bits)
        {
            // Only 8-bit arrays are accepted, so the result fits exactly one byte.
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }

            byte[] bytes = new byte[1];
            // BitArray.CopyTo puts bit 0 in the least significant position. For example, bits 0
            // and 2 set gives 5.
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        /// <summary>
        /// Gets the rele parameter for SDRUP module using the enumeration
        /// </summary>
        /// <param name="tmpReleSetup">Rele setup</param>
        /// <returns>Bitarray</returns>
        private static BitArray GetReleParameterForSDRUPCONFIG(OptionReleModule tmpReleSetup)
        {
            // The two-bit fail-state code is repeated in bits 1:0 and bits 3:2: memory = 0x00, on
            // = 0x0A, off = 0x05, cycle = 0x0F. This code is the reverse of the one used for
            // SH2RE1A424, where on sets bit 0. If no flag is set, the result is 0.
            BitArray result = new BitArray(8);

            if (tmpReleSetup.FailStateMemory)
            {
                result[0] = false;
                result[1] = false;
                result[2] = false;
                result[3] = false;
            }
            else if (tmpReleSetup.FailStateOn)
            {
                result[0] = false;
                result[1] = true;
                result[2] = false;
                result[3] = true;
            }
            else if (tmpReleSetup.FailStateOff)
            {
                result[0] = true;
                result[1] = false;
                result[2] = true;
                result[3] = false;
            }
            else if (tmpReleSetup.FailStateCycle)
            {
                result[0] = true;
                result[1] = true;
                result[2] = true;
                result[3] = true;
            }

            return result;
        }
    }
}
