using System;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.ModBus.Instruments;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// What a part number says about its module: a Modbus instrument of a DCT driver (an instrument of
    /// the driver manager), a meter of the older built-in RTU drivers, a
    /// wireless Dupline module (first or second generation) or a car park module.
    /// </summary>
    public static class PartNumberExtensions
    {
        private static readonly string[] OldDriverDctRtuPrefixes = { "EM", "ET", "WM", "VMU", "DMD" };

        private static readonly string[] WiV1Modules = { PartNumbersString.SHA4XWLS4, PartNumbersString.SHE5XWLS4, PartNumbersString.SHDWRE16AE230, PartNumbersString.SHDWWISEN, PartNumbersString.SHDWWISENIN1, PartNumbersString.SHDWEM16A230 };

        private static readonly string[] WiV2Modules = { "SBP2WREP230", "SBPSMWBAT", "SHE5XWLS4BF", "SHE5XWLS4BFT", "SHE5XWLS4WF", "SHE5XWLS4WFT", "SHJW", "SHWirelessDimmer" };

        // The cabinet (DIN rail) modules, as the add-module wizard lists its Cabinets group.
        private static readonly string[] CabinetModules = { "SH2D10V424", "SH2D500WE230", "SH2D500W1230", "SH2INDI424", "SH2RE16A2E230", "SH2EM16A230", "SH2RE16A4", "SH2RODC224", "SH2ROAC224", "SH2RE1A424", "SH2SSTRI424", "SB2DALI230", "SB2DALIT8230", "SB2REP230" };

        // The 360 degree wide range PIRs (the modules that carry the wide range option).
        private static readonly string[] WidePirModules = { PartNumbersString.SBQP360L24M, PartNumbersString.SBQP360L24MF, PartNumbersString.SBQP360L24MFO, PartNumbersString.SHQP360L7M, PartNumbersString.SHQP360L7MF, PartNumbersString.SHQP360L7MFO };

        // The wireless modules that can route the others' traffic: those whose options hold the
        // router flag the compile sets (Compile/Modules/Widup/BusWidup): dimmers, relays, energy
        // meters, input modules and the repeater.
        private static readonly string[] WirelessRoutableModules =
        {
            Compile.Modules.Parts.SHJWD200WE115, Compile.Modules.Parts.SHJWD200WE230, Compile.Modules.Parts.SHJWD200WEBLS230,
            Compile.Modules.Parts.SHJWD200WEWLS230, Compile.Modules.Parts.SHJWRE10AE115, Compile.Modules.Parts.SHJWRE10AE230,
            Compile.Modules.Parts.SHJWRE10AEBLS230, Compile.Modules.Parts.SHJWRE10AEWLS230, Compile.Modules.Parts.SHJWEM16A115,
            Compile.Modules.Parts.SHJWEM16A230, Compile.Modules.Parts.SHJWINS04115, Compile.Modules.Parts.SHJWINS04230,
            Compile.Modules.Parts.SBP2WREP230
        };

        private static readonly string[] CarParkSensorModules = { PartNumbersString.SBPSUSL, PartNumbersString.SBPSUSL15, PartNumbersString.SBPSUSL30, PartNumbersString.SBPSUSL45 };

        /// <summary>
        /// The part number an instance parameter creates its element from: the one it was given.
        /// </summary>
        public static string GetPartNumber(this IInstanceParameter instParam, string partNumber)
        {
            return partNumber;
        }

        /// <summary>
        /// The part number as the model writes it: the catalogue and the devices write it with
        /// dashes, the model's part numbers with underscores.
        /// </summary>
        public static string ToModelString(this string partNumber)
        {
            return partNumber.Replace('-', '_');
        }

        /// <summary>
        /// A part number of a module made from a DCT driver: an instrument the driver manager holds
        /// under that name.
        /// </summary>
        public static bool IsDriverDct(this string partNumber)
        {
            return !string.IsNullOrEmpty(partNumber) && DriverDctManager.Instance.ProcessIsInstrument(partNumber)?.IsInstrument == true;
        }

        /// <summary>
        /// The driver's part of a DCT part number (the instrument's driver name); any other part
        /// number is given back as it is.
        /// </summary>
        public static string GetPartNumberDctBase(this string partNumber)
        {
            var instrument = partNumber.IsDriverDct() ? DriverDctManager.Instance.ProcessGetInstrument(partNumber)?.Instrument : null;
            return instrument == null ? partNumber : instrument.DriverName;
        }

        /// <summary>
        /// A DCT driver module whose instrument is reached over TCP/IP (it goes on a TCP/IP DCT master's network).
        /// </summary>
        public static bool IsDriverTcpIpDct(this string partNumber)
        {
            return partNumber.IsDriverDct() && DriverDctManager.Instance.ProcessGetInstrument(partNumber)?.Instrument?.ConnectionType == Management.Import.ModBus.Instruments.GeneralEnum.ConnectionType.TcpIp;
        }

        public static bool IsOldDriverDctRtu(this string partNumber)
        {
            return partNumber != null && !partNumber.IsDriverDct() && OldDriverDctRtuPrefixes.Any(p => partNumber.StartsWith(p, StringComparison.InvariantCulture));
        }

        /// <summary>
        /// The Modbus virtual module, whose signals the user defines.
        /// </summary>
        public static bool IsVModuleModbus(this string partNumber)
        {
            return partNumber == PartNumbersString.VMODULE_MODBUS_01;
        }

        /// <summary>
        /// A sub-master's part number: the module the factory makes of it is a sub-master.
        /// </summary>
        public static bool IsSubmasterModule(this string partNumber)
        {
            return Core.Modules.FactoryModule.GetNewModule(partNumber) is IModuleSubMaster;
        }

        public static bool IsWiV1Module(this string partNumber)
        {
            return WiV1Modules.Contains(partNumber);
        }

        public static bool IsWirelessModule(this string partNumber)
        {
            return partNumber != null && (partNumber.IsWiV1Module() || WiV2Modules.Any(p => partNumber.StartsWith(p, StringComparison.InvariantCulture)));
        }

        /// <summary>
        /// A wireless module that other wireless modules can be routed through.
        /// </summary>
        public static bool IsWirelessModuleRoutable(this string partNumber)
        {
            return WirelessRoutableModules.Contains(partNumber);
        }

        public static bool IsCarParkSensorModule(this string partNumber)
        {
            return CarParkSensorModules.Contains(partNumber);
        }

        /// <summary>
        /// The lane sensors whose options hold the parameters of firmware 8 (peaks, filters).
        /// </summary>
        public static bool IsCarParkSensorV8(this string partNumber)
        {
            return partNumber == PartNumbersString.SBPSUSL || partNumber == PartNumbersString.SBPSUSL45;
        }

        public static bool IsCarParkDisplayModule(this string partNumber)
        {
            return partNumber == PartNumbersString.SBP2DI48524;
        }

        public static bool IsCarParkIndicatorModule(this string partNumber)
        {
            return partNumber == PartNumbersString.SBPILED;
        }

        public static bool IsCarParkCounterModule(this string partNumber)
        {
            return partNumber == PartNumbersString.SBPSUSCNT;
        }

        /// <summary>
        /// The outdoor (wireless, battery) car park bay sensor.
        /// </summary>
        public static bool IsCarParkWirelessOutdoorModule(this string partNumber)
        {
            return partNumber == "SBPSMWBAT";
        }

        /// <summary>
        /// A module of the car park bus: a lane sensor, the display, the indicator or the counter.
        /// </summary>
        public static bool IsCarParkModule(this string partNumber)
        {
            return partNumber.IsCarParkSensorModule() || partNumber.IsCarParkDisplayModule() || partNumber.IsCarParkIndicatorModule() || partNumber.IsCarParkCounterModule();
        }

        /// <summary>
        /// A module placed by line, lane and position (its LLP token): a car park bus module, which
        /// goes in a module line location.
        /// </summary>
        public static bool IsLlpModule(this string partNumber)
        {
            return partNumber.IsCarParkModule();
        }

        public static bool IsPartNumberGroupCabinet(this string partNumber)
        {
            return CabinetModules.Contains(partNumber);
        }

        public static bool IsWidePir(this string partNumber)
        {
            return WidePirModules.Contains(partNumber);
        }
    }
}
