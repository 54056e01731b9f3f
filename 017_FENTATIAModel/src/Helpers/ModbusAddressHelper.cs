/*
 * Exports the Modbus slave's register map as CSV lines, finds free Modbus unit ids among the
 * configured modules, collects register context strings from Modbus virtual-module signals, and
 * holds a shared collection of Modbus frames. The export first compiles the slave map. It then
 * groups every non-safe input and holding register under its owner map. For each published and
 * available register it works out a unit id and a 3xxxxx or 4xxxxx address, and writes one or
 * several rows chosen by the owning function's part number and the content's system name. The
 * free-id methods mark the ids already held by modules of one connection kind and return the
 * lowest free id from 1 to 247. Every method reads the installation through a singleton lookup,
 * and the frame collection is static state built by the static constructor and emptied by Reset.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dct;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers.ModbusFrames;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common;
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Extensions;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Every member is static, so all callers share the same logger and the same ModbusFrames
    /// collection; the class keeps no other state between calls.
    /// </summary>
    public static class ModbusAddressHelper
    {
        #region Constants

        /// <summary>
        /// Added to a zero-based holding register address to form the six-digit 4xxxxx register
        /// number written in the CSV. For example, address 25 becomes 400025.
        /// </summary>
        public const int HREGOFFSET = 400000;

        /// <summary>
        /// Added the same way for input registers, so address 25 becomes 300025. The export picks
        /// this offset or the holding one from the content's function code, not from the register
        /// list the register came from.
        /// </summary>
        public const int IREGOFFSET = 300000;

        #endregion Constants

        #region Fields

        /// <summary>
        /// NLog logger named after this class. It is used only to report a failed CSV export.
        /// </summary>
        private static readonly Logger _logger;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Runs once, before the first use of any member of the class. ModbusFrames is therefore
        /// never null unless a caller assigns null through its public setter.
        /// </summary>
        static ModbusAddressHelper()
        {
            // The logger is created before the collection, so it is ready before any method can
            // run.
            _logger = LogManager.GetCurrentClassLogger();
            // The collection is created once here. Reset empties this object instead of replacing
            // it, so anything holding a reference keeps seeing the same instance.
            ModbusFrames = new ObservableCollection<ModbusFrame>();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Empties the frame collection in place. ObservableCollection.Clear raises one Reset
        /// collection-changed notification, so bound views update without being rebound.
        /// </summary>
        internal static void Reset()
        {
            // Clears whatever object ModbusFrames currently refers to. If a caller has assigned
            // another collection through the setter, that collection is the one cleared.
            ModbusFrames.Clear();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Nothing is cached. Every access asks Installation.GetInstance again, so each use in the
        /// export sees whichever instance that call returns at that moment.
        /// </summary>
        private static Installation.Installation CurrentInstallation
        {
            // The export reads this property several times per register: for the unit id, the
            // function or module lookup, and the element lookup.
            get { return Installation.Installation.GetInstance(); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes one CSV line per exported Modbus value into fileToSave, replacing any existing
        /// file. Each line has the form "unit id,name,HREG or IREG,address,data type," and ends
        /// with an empty field. Exceptions raised while writing are logged and not rethrown, so the
        /// caller gets no signal and may be left with a partial or empty file.
        /// </summary>
        public static void CreateModbusCsvMapFile(FileInfo fileToSave)
        {
            // Compiles the slave map first, so that InputRegister and HoldingRegister hold current
            // addresses before they are read. The compile runs even when fileToSave is null,
            // because the null check comes after it.
            ModbusSlaveManager.Instance.ProcessCompile();
            // Holds the register-type column. It is declared outside the loops, so a register
            // whose function code is neither read-holding nor read-input keeps the previous
            // register's text. If it is the first register written, the column stays an empty
            // string.
            string str = string.Empty;
            // A null file ends the call right after the compile, with nothing written and nothing
            // logged.
            if (fileToSave == null)
            {
                return;
            }

            //Ordering register by owner map
            IDictionary<int, List<ModbusRegister>> orderedRegisters = new Dictionary<int, List<ModbusRegister>>();
            // Input registers are collected first and holding registers second. Within each owner
            // map's list, the input registers therefore come before the holding ones, each kept in
            // the order the manager lists them.
            foreach (ModbusRegister register in ModbusSlaveManager.Instance.InputRegister)
            {
                // The IsSafe test is made on the mapped content. A register whose content is
                // flagged safe never reaches the file, whatever its publish or availability state.
                if (!register.MappedContent.IsSafe)
                {
                    // The first register seen for an owner map creates that map's list. Because
                    // the map's UId is the key, all registers of one map are written together,
                    // even when the manager's lists interleave maps.
                    if (!orderedRegisters.ContainsKey(register.OwnerMap.UId))
                    {
                        // The new list starts empty and is filled by the line that follows, for
                        // both the first register of a map and later ones.
                        orderedRegisters.Add(register.OwnerMap.UId, new List<ModbusRegister>());
                    }
                    // Duplicate registers are not filtered out. A register listed twice by the
                    // manager would produce its rows twice.
                    orderedRegisters[register.OwnerMap.UId].Add(register);
                }
            }
            // Groups the holding registers the same way. A map that has both kinds reuses the list
            // created in the input pass, so its holding registers are appended after its input
            // registers.
            foreach (ModbusRegister register in ModbusSlaveManager.Instance.HoldingRegister)
            {
                // The same safe-content exclusion as in the input pass.
                if (!register.MappedContent.IsSafe)
                {
                    // A map that owns only holding registers gets its list created here.
                    if (!orderedRegisters.ContainsKey(register.OwnerMap.UId))
                    {
                        orderedRegisters.Add(register.OwnerMap.UId, new List<ModbusRegister>());
                    }
                    orderedRegisters[register.OwnerMap.UId].Add(register);
                }
            }

            // The try covers only the file writing. The compile and grouping above run outside it,
            // so an exception raised there reaches the caller instead of being logged.
            try
            {
                // Opens the path for writing, overwriting any existing content. The writer is
                // flushed and closed only on the success path at the end of the try.
                StreamWriter sw = new StreamWriter(fileToSave.FullName);
                //Writing registers by owner map
                foreach (KeyValuePair<int, List<ModbusRegister>> keyValuePair in orderedRegisters)
                {
                    // Registers of a map are visited in the order gathered above: input registers
                    // first, then holding registers.
                    foreach (ModbusRegister register in keyValuePair.Value)
                    {
                        // The content is viewed as ContentData to reach the function code, names,
                        // data type, installation uid and sub-contents used for every row below.
                        ContentData registerContent = register.MappedContent as ContentData;
                        // Grouped registers whose content is unpublished or unavailable are
                        // skipped without any row or log entry.
                        if (register.MappedContent.IsPublished && register.MappedContent.IsAvailable)
                        {
                            // Only the two read function codes set the type column. Any other code
                            // leaves str as it was.
                            switch (registerContent.FunctionCode)
                            {
                                // A holding-register read is labelled HREG.
                                case FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadHoldingRegister:
                                    str = "HREG";
                                    break;
                                // An input-register read is labelled IREG.
                                case FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister:
                                    str = "IREG";
                                    break;
                            }

                            // virtualAddress is the register's address in the slave's own map.
                            // actualAddress is the address the owner map assigns to the mapped
                            // installation item. Both carry the same 3xxxxx or 4xxxxx offset.
                            int virtualAddress;
                            int actualAddress;
                            // Every function code other than read-input, including any write code,
                            // gets the holding offset here. For example, an input register at
                            // slave address 12 gives 300012, and a holding register at address 7
                            // gives 400007.
                            if (registerContent.FunctionCode == FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister)
                            {
                                // Input register at its slave-map address plus 300000.
                                virtualAddress = register.Address + IREGOFFSET;
                            }
                            else
                            {
                                // Holding register, or any non-input code, at its slave-map
                                // address plus 400000.
                                virtualAddress = register.Address + HREGOFFSET;
                            }

                            // The same input/holding split is applied to the owner map's own item
                            // address.
                            if (registerContent.FunctionCode == FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode.ReadInputRegister)
                            {
                                // Asks the owner map for the input register item mapped to the
                                // content's MappedInstallationUid and offsets its Address. This
                                // lookup runs for every register, even when only devices with a
                                // virtual address use the result.
                                actualAddress = register.OwnerMap.GetMappedItemInputRegister(registerContent.MappedInstallationUid).Address + IREGOFFSET;
                            }
                            else
                            {
                                // Same lookup against the owner map's holding register items.
                                actualAddress = register.OwnerMap.GetMappedItemHoldingRegister(registerContent.MappedInstallationUid).Address + HREGOFFSET;
                            }

                            string modbusId;
                            // When the owner map has a DeviceVirtualAddress, that value becomes
                            // the unit id and every row for the register uses the map's item
                            // address. Otherwise the installation document's ModbusId is the unit
                            // id and the slave-map address is kept. For example, device address 3
                            // with slave address 400040 and item holding address 5 produces rows
                            // starting "3," at 400005.
                            if (register.OwnerMap.DeviceVirtualAddress.HasValue)
                            {
                                // InvariantCulture keeps the unit id as plain digits on any
                                // machine.
                                modbusId = register.OwnerMap.DeviceVirtualAddress.Value.ToString(CultureInfo.InvariantCulture);
                                // The overwrite happens after both addresses are computed. All
                                // rows for this register, including the offset rows below, are
                                // then based on actualAddress.
                                virtualAddress = actualAddress;
                            }
                            else
                            {
                                // Without a device address, every register is reported under the
                                // installation's own Modbus id.
                                modbusId = CurrentInstallation.Document.ModbusId.ToString(CultureInfo.InvariantCulture);
                            }

                            // Typed as SignalProvider so it can hold either a Function or a
                            // Module. It stays null when the owner map's kind is neither, or when
                            // the lookup returns another type. A null value sends the register to
                            // the plain element row further down.
                            SignalProvider function = null;
                            // Only the Function and Module kinds are looked up as providers. Any
                            // other kind goes straight to the element row.
                            if (register.OwnerMap.KindOfElement == KindOfElement.Function)
                            {
                                // The installation indexer is keyed by the mapped element's
                                // PrimaryUId, and the as cast yields null instead of throwing when
                                // the element is not a Function.
                                function = CurrentInstallation[register.OwnerMap.InstallationMappedElement.PrimaryUId] as Function;
                            }
                            else if (register.OwnerMap.KindOfElement == KindOfElement.Module)
                            {
                                // The same lookup, kept only when the element is a Module.
                                function = CurrentInstallation[register.OwnerMap.InstallationMappedElement.PrimaryUId] as Module;
                            }

                            #region MyRegion

                            // With a provider, the rows depend on its PartNumber and the content's
                            // SystemName. Without one, a single row is written, using the
                            // installation element's name when that element exists.
                            if (function != null)
                            {
                                // Each SmartLight branch expands one register into several rows,
                                // laid out word by word from virtualAddress. An unsignedShort
                                // takes one word and an unsignedInt takes two, so the field after
                                // an unsignedInt skips an address. For example, the status block
                                // puts its first three timers at +13, +15 and +17. Sequence steps
                                // use Enable +0, Delay +1, Level +3, Tc +4, Option +5 and Enable
                                // command +6. Tc table points use Enable +0, Day time +1 and Tc
                                // +3. Action blocks take four consecutive words. A SmartLight
                                // content matching no name gets the final single-row fallback.
                                if (registerContent.SystemName.Equals("SmartLightStatus") && function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Working status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Working status,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Automation status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Automation status,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Virtual level status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Virtual level status,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Master level status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Master level status,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //Slave1 level status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Slave1 level status,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //Slave2 level status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Slave2 level status,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //Tc level status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc level status,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                    //Dimmer set status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Dimmer set status,{str},{GetModbusAddString(virtualAddress + 7)},{ParameterDataType.unsignedShort},");
                                    //Tc set status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc set status,{str},{GetModbusAddString(virtualAddress + 8)},{ParameterDataType.unsignedShort},");
                                    //Constant set status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Constant set status,{str},{GetModbusAddString(virtualAddress + 9)},{ParameterDataType.unsignedShort},");
                                    //Room lux status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room lux status,{str},{GetModbusAddString(virtualAddress + 10)},{ParameterDataType.unsignedShort},");
                                    //Room lux estimated status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room lux estimated status,{str},{GetModbusAddString(virtualAddress + 11)},{ParameterDataType.unsignedShort},");
                                    //Automation lux status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Automation lux status,{str},{GetModbusAddString(virtualAddress + 12)},{ParameterDataType.unsignedShort},");
                                    //Timer energy save timer status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Timer energy save timer status,{str},{GetModbusAddString(virtualAddress + 13)},{ParameterDataType.unsignedInt},");

                                    //Timer to deativate disable mode status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Timer to deativate disable mode status,{str},{GetModbusAddString(virtualAddress + 15)},{ParameterDataType.unsignedInt},");
                                    //Timer back to dimmer mode status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Timer back to dimmer mode status,{str},{GetModbusAddString(virtualAddress + 17)},{ParameterDataType.unsignedInt},");
                                    //Timer back to auto Tc mode status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Timer back to auto Tc mode status,{str},{GetModbusAddString(virtualAddress + 19)},{ParameterDataType.unsignedInt},");
                                    //Timer refresh output status
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Timer refresh output status,{str},{GetModbusAddString(virtualAddress + 21)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightInfo") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Work mode info
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Work mode info,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Function blocks info
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Function blocks info,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Min Tc user info
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Min Tc user info,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Max Tc User info
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Max Tc User info,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightS1Action") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //S1 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} S1 Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //S1 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} S1 Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //S1 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} S1 Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //S1 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} S1 Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightS2Action") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Predefined S2 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S2 Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Predefined S2 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S2 Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Predefined S2 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S2 Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Predefined S2 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S2 Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightS3Action") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Predefined S3 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S3 Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Predefined S3 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S3 Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Predefined S3 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S3 Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Predefined S3 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S3 Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightS4Action") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Predefined S4 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S4 Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Predefined S4 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S4 Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Predefined S4 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S4 Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Predefined S4 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S4 Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightS5Action") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Predefined S5 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S5 Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Predefined S5 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S5 Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Predefined S5 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S5 Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Predefined S5 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Predefined S5 Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqA1") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //A Sequence - Step1 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step1 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //A Sequence - Step1 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step1 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step1 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step1 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step1 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqA2") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //A Sequence - Step2 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step2 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //A Sequence - Step2 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step2 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step2 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step2 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step2 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqA3") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //A Sequence - Step3 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step3 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //A Sequence - Step3 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step3 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step3 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step3 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step3 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqA4") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //A Sequence - Step4 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step4 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //A Sequence - Step4 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step4 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step4 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //A Sequence - Step4 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} A Sequence - Step4 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqB1") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //B Sequence - Step1 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step1 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //B Sequence - Step1 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step1 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step1 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step1 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step1 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqB2") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //B Sequence - Step2 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step2 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //B Sequence - Step2 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step2 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step2 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step2 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step2 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqB3") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //B Sequence - Step3 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step3 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //B Sequence - Step3 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step3 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Tc command,{str},{GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step3 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step3 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step3 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightSeqB4") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //B Sequence - Step4 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step4 Delay
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Delay,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //B Sequence - Step4 Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Level command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step4 Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Tc command,{str}, {GetModbusAddString(virtualAddress + 4)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step4 Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Option command,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //B Sequence - Step4 Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} B Sequence - Step4 Enable command,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                }

                                else if (registerContent.SystemName.Equals("SmartLightTableTc1") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point1 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point1 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point1 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point1 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point1 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point1 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc2") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point2 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point2 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point2 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point2 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point2 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point2 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc3") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point3 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point3 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point3 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point3 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point3 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point3 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc4") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point4 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point4 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point4 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point4 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point4 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point4 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc5") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point5 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point5 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point5 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point5 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point5 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point5 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc6") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point6 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point6 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point6 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point6 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point6 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point6 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc7") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point7 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point7 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point7 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point7 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point7 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point7 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightTableTc8") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Tc table - Point8 Enable
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point8 Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Tc table - Point8 Day Time
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point8 Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Tc table - Point8 Tc
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Tc table - Point8 Tc,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }

                                else if (registerContent.SystemName.Equals("SmartLightEnergySaveActionA") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Energy save timer - Primary action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Primary action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Primary action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Primary action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Primary action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Primary action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Primary action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Primary action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightEnergySaveActionB") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Energy save timer - Secondary action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Secondary action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Secondary action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Secondary action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Secondary action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Secondary action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Energy save timer - Secondary action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Energy save timer - Secondary action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightRoomPresenceOn") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Room presence ON action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence ON action Level command, {str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Room presence ON action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence ON action Tc command, {str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Room presence ON action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence ON action Option command, {str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Room presence ON action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence ON action Enable command, {str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightRoomPresenceOff") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Room presence OFF action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence OFF action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Room presence OFF action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence OFF action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Room presence OFF action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence OFF action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Room presence OFF action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Room presence OFF action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightDayOnAction") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Day time ON action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time ON action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Day time ON action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time ON action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Day time ON action  Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time ON action  Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Day time ON action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time ON action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightDayOffAction") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Day time OFF action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time OFF action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Day time OFF action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time OFF action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Day time OFF action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time OFF action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Day time OFF action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Day time OFF action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightNightOnAction") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Night time ON action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time ON action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Night time ON action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time ON action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Night time ON action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time ON action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Night time ON action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time ON action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }
                                else if (registerContent.SystemName.Equals("SmartLightNightOffAction") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    //Night time OFF action Level command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time OFF action Level command,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Night time OFF action Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time OFF action Tc command,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedShort},");
                                    //Night time OFF action Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time OFF action Option command,{str},{GetModbusAddString(virtualAddress + 2)},{ParameterDataType.unsignedShort},");
                                    //Night time OFF action Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Night time OFF action Enable command,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedShort},");
                                }


                                else if (registerContent.SystemName.Equals("rtcActivity") &&
                                      function.PartNumber.Equals("FN__SmartLight"))
                                {
                                    
                                    // Finds the SmartLight RTC activity whose ParameterId current
                                    // value equals the content's MappedInstallationUid, only to
                                    // number its rows. SingleOrDefault throws when more than one
                                    // activity matches, and the catch below then logs the failure
                                    // for the whole remaining export.
                                    var rtcActivityInfo = (function as IFunction).GetAsPredefinedTypedFunction<FnSmartLight>().RtcActivities
                                        .SingleOrDefault(a=> a.ParameterId.CurrentValue == registerContent.MappedInstallationUid);
                                    // Defaults to 0, so an unmatched content still gets all its
                                    // rows, labelled "Rtc activity 0". The layout below is Enable
                                    // +0, Day time +1..+2, days of the month +3..+4, months +5,
                                    // days of the week +6, output +7, then action Level +8, Tc +9,
                                    // Option +10 and Enable +11.
                                    var activityIndex = 0;
                                    // The index is read only when a matching activity exists.
                                    if (rtcActivityInfo != null)
                                    {
                                        activityIndex = rtcActivityInfo.Index.Value;
                                    }
                                    
                                    //Rtc activity Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity Day Time command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                    //Rtc activity days of month command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} days of the month,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedInt},");
                                    //Rtc activity months of the year command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} months of the year,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity days of the week command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} days of the week,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity output
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} output,{str},{GetModbusAddString(virtualAddress + 7)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity Level command
                                    sw.WriteLine(
                                       $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} action Level command,{str},{GetModbusAddString(virtualAddress + 8)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity Tc command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} action Tc command,{str},{GetModbusAddString(virtualAddress + 9)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity Option command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} action Option command,{str},{GetModbusAddString(virtualAddress + 10)},{ParameterDataType.unsignedShort},");
                                    //Rtc activity Enable command
                                    sw.WriteLine(
                                        $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} action Enable command,{str},{GetModbusAddString(virtualAddress + 11)},{ParameterDataType.unsignedShort},");
                                }


                                else
                                {
                                    // The Program branches are tested in this order. A Program
                                    // content with any sub-contents therefore always takes this
                                    // branch, whatever its SystemName, while ProgramAction and
                                    // rtcActivity apply only to contents without sub-contents.
                                    if (function.PartNumber.Equals("FN__Program") &&
                                        registerContent.SubContents.Any())
                                    {
                                        // A running word offset from virtualAddress. For example,
                                        // sub-contents of 1, 2 and 1 words at 400050 are written
                                        // at 400050, 400051 and 400053.
                                        int offset = 0;
                                        // One row per sub-content, in the order the content lists
                                        // them. An empty list cannot reach this loop because of
                                        // the Any test above.
                                        foreach (var subContent in registerContent.SubContents)
                                        {
                                            // The row name is the sub-content's name alone,
                                            // without the function name, and the data type comes
                                            // from the sub-content rather than from the parent
                                            // content.
                                            sw.WriteLine(modbusId + "," + subContent.Name.CsvReplace() + "," + str + "," + GetModbusAddString(virtualAddress + offset) +
                                                     "," + subContent.DataType.GetDataTypeAsStringForBtm() + ",");
                                            // Advancing by NumOfWords stops a multi-word
                                            // sub-content from sharing an address with the next
                                            // one.
                                            offset += subContent.NumOfWords;
                                        }

                                    }
                                    else if (function.PartNumber.Equals("FN__Program") && registerContent.SystemName.Equals("ProgramAction") )
                                    {
                                        // ProgramAction produces a single row typed as short,
                                        // regardless of the content's own DataType, named by the
                                        // function name followed by the content name.
                                        sw.WriteLine($"{modbusId},{function.Name.CsvReplace()} {registerContent.Name.CsvReplace()},{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.@short},");
                                    }
                                    else if (function.PartNumber.Equals("FN__Program") && registerContent.SystemName.Equals("rtcActivity"))
                                    {
                                        // Does the same lookup as the SmartLight case, but over
                                        // FnProgram's activities, with the same throw on duplicate
                                        // matches and the same fallback to 0.
                                        var rtcActivityInfo = (function as IFunction).GetAsPredefinedTypedFunction<FnProgram>().RtcActivities
                                            .SingleOrDefault(a => a.ParameterId.CurrentValue == registerContent.MappedInstallationUid);
                                        // The Program RTC layout differs from SmartLight's: no row
                                        // is written for +7, and the action is one short at +8
                                        // instead of four words.
                                        var activityIndex = 0;
                                        if (rtcActivityInfo != null)
                                        {
                                            // The matched activity's Index numbers every row of
                                            // this block.
                                            activityIndex = rtcActivityInfo.Index.Value;
                                        }

                                        //Rtc activity Enable command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity Day Time command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                        //Rtc activity days of month command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Days of the month,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedInt},");
                                        //Rtc activity months of the year command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Months of the year,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity days of the week command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Days of the week,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity Action command
                                        sw.WriteLine(
                                           $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Action,{str},{GetModbusAddString(virtualAddress + 8)},{ParameterDataType.@short},");
                                        
                                    }
                                    else if (function.PartNumber.Equals("FN__Switch") &&
                                        registerContent.SubContents.Any())
                                    {
                                        // The Switch branches mirror the Program ones in the same
                                        // order: sub-contents first, then SwitchAction, then
                                        // rtcActivity.
                                        int offset = 0;
                                        foreach (var subContent in registerContent.SubContents)
                                        {
                                            // Same row form as for Program sub-contents:
                                            // sub-content name only, address at the running
                                            // offset, and the sub-content's data type.
                                            sw.WriteLine(modbusId + "," + subContent.Name.CsvReplace() + "," + str + "," + GetModbusAddString(virtualAddress + offset) +
                                                     "," + subContent.DataType.GetDataTypeAsStringForBtm() + ",");
                                            // The offset grows by each sub-content's word count,
                                            // exactly as in the Program loop.
                                            offset += subContent.NumOfWords;
                                        }

                                    }
                                    else if (function.PartNumber.Equals("FN__Switch") && registerContent.SystemName.Equals("SwitchAction"))
                                    {
                                        // SwitchAction produces a single short row, like
                                        // ProgramAction.
                                        sw.WriteLine($"{modbusId},{function.Name.CsvReplace()} {registerContent.Name.CsvReplace()},{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.@short},");
                                    }
                                    else if (function.PartNumber.Equals("FN__Switch") && registerContent.SystemName.Equals("rtcActivity"))
                                    {
                                        // The same activity lookup, over FnSwitch's activities,
                                        // with the same duplicate behaviour and the same 0
                                        // default.
                                        var rtcActivityInfo = (function as IFunction).GetAsPredefinedTypedFunction<FnSwitch>().RtcActivities
                                            .SingleOrDefault(a => a.ParameterId.CurrentValue == registerContent.MappedInstallationUid);
                                        // The layout below matches the Program RTC block, with
                                        // Action at +8 and no row at +7.
                                        var activityIndex = 0;
                                        if (rtcActivityInfo != null)
                                        {
                                            activityIndex = rtcActivityInfo.Index.Value;
                                        }

                                        //Rtc activity Enable command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Enable,{str},{GetModbusAddString(virtualAddress)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity Day Time command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Day Time,{str},{GetModbusAddString(virtualAddress + 1)},{ParameterDataType.unsignedInt},");
                                        //Rtc activity days of month command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Days of the month,{str},{GetModbusAddString(virtualAddress + 3)},{ParameterDataType.unsignedInt},");
                                        //Rtc activity months of the year command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Months of the year,{str},{GetModbusAddString(virtualAddress + 5)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity days of the week command
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Days of the week,{str},{GetModbusAddString(virtualAddress + 6)},{ParameterDataType.unsignedShort},");
                                        //Rtc activity Action command
                                        sw.WriteLine(
                                           $"{modbusId},{function.Name.CsvReplace()} Rtc activity {activityIndex} Action,{str},{GetModbusAddString(virtualAddress + 8)},{ParameterDataType.@short},");
                                        
                                    }
                                    else
                                    {
                                        // Fallback for any other part number, and for SmartLight,
                                        // Program or Switch contents whose name matched no branch.
                                        // It writes one row that joins the function name and the
                                        // content name with no separator, writes the address
                                        // straight from virtualAddress rather than through
                                        // GetModbusAddString, and takes the type from the
                                        // content's DataType.
                                        sw.WriteLine(
                                            $"{modbusId},{function.Name.CsvReplace()}{registerContent.Name.CsvReplace()},{str},{virtualAddress},{registerContent.DataType.GetDataTypeAsStringForBtm()},");
                                    }
                                }
                            }
                                else
                            {
                                // With no Function or Module provider, the same uid is looked up
                                // again as a plain IElement, so any element kind can still name
                                // the row.
                                Interfaces.IElement element = CurrentInstallation[register.OwnerMap.InstallationMappedElement.PrimaryUId];
                                if (element != null)
                                {
                                    // Here the element name and the content name are written as
                                    // two separate fields, so this row has one more field than the
                                    // rows written elsewhere.
                                    sw.WriteLine(
                                        $"{modbusId},{element.Name.CsvReplace()}, {registerContent.Name.CsvReplace()},{str},{virtualAddress},{registerContent.DataType.GetDataTypeAsStringForBtm()},");
                                }
                                else
                                {
                                    // When there is no element either, only the content name
                                    // identifies the row.
                                    sw.WriteLine(
                                        $"{modbusId},{registerContent.Name.CsvReplace()},{str},{virtualAddress},{registerContent.DataType.GetDataTypeAsStringForBtm()},");
                                }
                            }
                            #endregion
                        }
                    }
                }



                // Flush pushes buffered text to disk before Close releases the file. Both run only
                // when nothing in the loop threw.
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                // Any exception from opening or writing the file is logged with the "Model" and
                // "ImportModbus" tags and the exception itself, and is then dropped.
                _logger.AddError($"Error in creation modbus.csv {ex}",
                    new[] { "Model", "ImportModbus" }, ex);
            }
        }

        /// <summary>
        /// Formats a register number with InvariantCulture, so 400025 is always written as "400025"
        /// whatever the machine's culture.
        /// </summary>
        private static string GetModbusAddString(int add)
        {
            return add.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the lowest Modbus unit id from 1 to 247 that no ModuleModbusRtu in the
        /// installation uses, reading either the RTU or the V5 RTU connection options. When 1 to
        /// 247 are all taken, it returns 1. The overload is chosen by the argument's type, and the
        /// search reads only the installation's modules.
        /// </summary>
        internal static int GetFreeModbusId(OptionModbusRtuConnections optionModbusRtuConnections)
        {
            // The index is the unit id and true means in use. Ids 0 to 249 fit, and larger ids are
            // left out by the < 250 checks.
            bool[] bits = new bool[250];
            // Each module is visited once. Two modules with the same id simply mark the same slot.
            foreach (IModule module in CurrentInstallation.AllModules)
            {
                // Only ModuleModbusRtu instances are counted, so ids held by TCP/IP modules do not
                // block an id here.
                if (module is ModuleModbusRtu)
                {
                    ModuleModbusRtu rtuModule = module as ModuleModbusRtu;
                    // A module that carries both option families is counted through the RTU option
                    // only, because the V5 option is checked in an else branch.
                    if (module.Properties.ContainsKey(OptionFamilies.Module_ModbusRtuConnectionOptions))
                    {
                        var value = module.Properties[OptionFamilies.Module_ModbusRtuConnectionOptions] as OptionModbusRtuConnections;
                        // Ids of 250 and above cannot be stored, so they never block anything.
                        if (value.ModbusId < 250)
                            bits[value.ModbusId] = true;
                    }
                    else if (module.Properties.ContainsKey(OptionFamilies.Module_ModbusV5RtuConnectionOptions))
                    {
                        // The V5 option's ModbusId is used when the plain RTU option is absent.
                        var value = module.Properties[OptionFamilies.Module_ModbusV5RtuConnectionOptions] as OptionModbusV5RtuConnections;
                        if (value.ModbusId < 250)
                            bits[value.ModbusId] = true;
                    }
                }
            }
            // counter mirrors the index of the current bit, since foreach gives no index.
            int counter = 0;
            foreach (bool bit in bits)
            {
                // Index 0 is always skipped and indices above 247 are never returned, even though
                // 248 and 249 can be marked. For example, with ids 1, 2 and 5 taken, index 3 is
                // the first false slot, so 3 is returned.
                if (bit == false && counter != 0 && counter <= 247)
                {
                    // Returns at the first gap, so the lowest free id wins.
                    return counter;
                }

                counter++;
            }
            // Reached only when every id from 1 to 247 is in use. It then returns 1 even though 1
            // is taken.
            return 1;

        }

        /// <summary>
        /// Same search as the other RTU overload, counting RTU and V5 RTU modules alike. This
        /// overload exists so callers holding a V5 option object get the same shared id space.
        /// </summary>
        internal static int GetFreeModbusId(OptionModbusV5RtuConnections optionModbusRtuConnections)
        {
            // Same in-use table, indexed by unit id from 0 to 249.
            bool[] bits = new bool[250];
            foreach (IModule module in CurrentInstallation.AllModules)
            {
                // As above, only ModuleModbusRtu modules count, whatever the option type passed
                // in.
                if (module is ModuleModbusRtu)
                {
                    ModuleModbusRtu rtuModule = module as ModuleModbusRtu;
                    // The RTU option takes precedence over the V5 option on the same module.
                    if (module.Properties.ContainsKey(OptionFamilies.Module_ModbusRtuConnectionOptions))
                    {
                        var value = module.Properties[OptionFamilies.Module_ModbusRtuConnectionOptions] as OptionModbusRtuConnections;
                        if (value.ModbusId < 250)
                            bits[value.ModbusId] = true;
                    }
                    else if (module.Properties.ContainsKey(OptionFamilies.Module_ModbusV5RtuConnectionOptions))
                    {
                        var value = module.Properties[OptionFamilies.Module_ModbusV5RtuConnectionOptions] as OptionModbusV5RtuConnections;
                        if (value.ModbusId < 250)
                            bits[value.ModbusId] = true;
                    }
                }
            }
            // The scan below is the same lowest-gap search over 1 to 247.
            int counter = 0;
            foreach (bool bit in bits)
            {
                // For example, with ids 1 to 10 all used, 11 is returned.
                if (bit == false && counter != 0 && counter <= 247)
                {
                    return counter;
                }

                counter++;
            }
            // Returns 1 when ids 1 to 247 are exhausted.
            return 1;

        }

        /// <summary>
        /// Collects the distinct ContextString values of Modbus register address options found on
        /// signals whose provider part number is VMODULE_MODBUS_01. It keeps them in first-seen
        /// order and returns an empty list when no such signal exists.
        /// </summary>
        public static List<string> GetModbusDevicesRegisterContextString()
        {
            // A new list is built on every call, so callers may change it freely.
            List<string> devicesContextString = new List<string>();
            // Covers every signal in the installation, whichever module or function provides it.
            foreach (ISignal signal in CurrentInstallation.AllSignals)
            {
                // Signals of any other provider are ignored.
                if (signal.Provider.PartNumber == "VMODULE_MODBUS_01")
                {
                    // Only options for the signal's current work mode are searched.
                    // SingleOrDefault throws if that set holds two options of this family, and the
                    // as cast gives null if the option has another type.
                    OptionModbusRegisterAddressInfoSignal moduleModbusOption = signal.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ModbusRegisterAddressInfo) as OptionModbusRegisterAddressInfoSignal;
                    // The Contains check is a linear scan, which keeps each context string once.
                    // Two signals sharing a string add it only once.
                    if (moduleModbusOption != null && !devicesContextString.Contains(moduleModbusOption.ContextString))
                    {
                        devicesContextString.Add(moduleModbusOption.ContextString);
                    }
                }
            }
            // The order matches the order of AllSignals, at each string's first appearance.
            return devicesContextString;
        }

        /// <summary>
        /// TCP/IP variant of the search. Only ModuleModbusTcpIp modules with TCP/IP connection
        /// options mark ids, so an id used by an RTU module can still be returned here. It uses the
        /// same 1 to 247 range and the same fallback to 1.
        /// </summary>
        internal static int GetFreeModbusId(OptionModbusTcpIpConnections optionModbusRtuConnections)
        {
            // Separate in-use table, filled from TCP/IP modules only.
            bool[] bits = new bool[250];
            foreach (IModule module in CurrentInstallation.AllModules)
            {
                if (module is ModuleModbusTcpIp)
                {
                    ModuleModbusTcpIp rtuModule = module as ModuleModbusTcpIp;
                    // A TCP/IP module without this option family blocks no id.
                    if (module.Properties.ContainsKey(OptionFamilies.Module_ModbusTcpIpConnectionOptions))
                    {
                        var value = module.Properties[OptionFamilies.Module_ModbusTcpIpConnectionOptions] as OptionModbusTcpIpConnections;
                        // As in the RTU search, ids of 250 and above are not recorded.
                        if (value.ModbusId < 250)
                            bits[value.ModbusId] = true;
                    }
                }
            }
            int counter = 0;
            foreach (bool bit in bits)
            {
                // Same rule: skip 0, stop above 247, and return the first unmarked id.
                if (bit == false && counter != 0 && counter <= 247)
                {
                    return counter;
                }

                counter++;
            }
            // All TCP/IP ids from 1 to 247 are in use, so 1 is returned anyway.
            return 1;

        }

        /// <summary>
        /// Shared frame collection, created by the static constructor. Its public setter lets a
        /// caller replace it, and Reset then clears the replacement.
        /// </summary>
        public static ObservableCollection<ModbusFrame> ModbusFrames
        {
            get;
            set;
        }



        /// <summary>
        /// Builds "ip-functionCode-assignedRegisterAddress-virtualAddress", with the enum written
        /// by its name. For example, ip text "X", ReadHoldingRegister, 5 and 400005 give
        /// "X-ReadHoldingRegister-5-400005".
        /// </summary>
        public static string CreateModbusSignalContextString(string ip, FENTATIA.Model.Management.Common.ModBus.ModbusFunctionCode functionCode,int assignedRegisterAddress, int virtualAddress)
        {
            // string.Format inserts the values with their default formatting, so an enum value
            // that is not defined would appear as its number.
            return string.Format("{0}-{1}-{2}-{3}", ip, functionCode, assignedRegisterAddress, virtualAddress);

        }

        #endregion Methods
    }
}
