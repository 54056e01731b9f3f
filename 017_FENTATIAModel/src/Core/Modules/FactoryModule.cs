/*
 * Turns part-number strings into module objects, firmware code pairs into part numbers, part
 * numbers into a firmware-revision ceiling, and energy-meter unit labels into MeasureUnits values.
 * GetNewModule and GetNewModuleDct each pick a class from the part number and return that class's
 * GetInstance result. GetNewModuleDct first tests five fixed names and then falls back to the
 * Modbus driver registry. GetModulePartNumber turns a device's family and subfamily codes into a
 * part-number string, which can then be passed to GetNewModule to build the module or to
 * GetModuleMaxFwRevision for its revision ceiling. Part-number matching is exact and
 * case-sensitive, and an unmatched input gets a fixed result: null from the two builders, "NONE"
 * or "0" from the two tables, UnknownUnit from the unit mapper. The class stores nothing itself;
 * the project and the driver registry are fetched through their own static accessors on each read.
 */
namespace FENTATIA.Model.Core.Modules
{
    using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
    using System.Globalization;
    using System.Text;
    using NLog;

    /// <summary>
    /// Modules factory.
    /// </summary>
    public static class FactoryModule
    {
        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets Project.
        /// </summary>
        internal static Project.Project Project
        {
            get
            {
                // The Model. prefix makes the lookup start at the namespace rather than at this
                // property, which is also called Project. Nothing is cached here, so each read
                // calls GetInstance again and returns whatever that method gives at that moment.
                return Model.Project.Project.GetInstance();
            }
        }

        /// <summary>
        /// Gets ModbusDrivers.
        /// </summary>
        private static ModbusDrivers.IModbusDrivers Drivers
        {
            get
            {
                // ModbusDrivers is both the namespace and the class name, hence the doubled path.
                // The static Instance is read on every access and exposed only through the
                // IModbusDrivers interface, which is all GetNewModuleDct needs for its GetDevice
                // lookup.
                return ModbusDrivers.ModbusDrivers.Instance;
            }
        }

        /// <summary>
        /// Gets new module.
        /// </summary>
        /// <param name="pn">A string with a Part Number.</param>
        /// <param name="id">Module identificator.</param>
        /// <param name="temp">Type of module.</param>
        /// <returns>Module.</returns>
        public static IModule GetNewModule(string pn, int? id = null, bool? temp = true)
        {
            // Stays null when no case matches, and that is the only way the method reports an
            // unknown part number. Callers have to check for null before using the result.
            IModule module = null;

            // A switch on a string compares with ordinal, case-sensitive equality. So "sh2mcg24",
            // or a part number with surrounding spaces, builds nothing. A null pn matches no case
            // either and also gives null rather than throwing.
            switch (pn)
            {
                // Each case passes id and temp on unchanged to the chosen class's static
                // GetInstance, with no checks of its own. A null id and the default temp of true
                // reach the module exactly as the caller left them.
                case "DLIMCG024":
                    module = Net.PnGwDali2.GetInstance(id, temp);
                    break;
                // These two keys are mixed-case, unlike the upper-case codes around them. Callers
                // must pass them with exactly this capitalisation, or the switch falls through and
                // the method returns null.
                case "Dali2Dev":
                    module = Dali.Dali2Dev.GetInstance(id, temp);
                    break;
                case "Dali2Gear":
                    module = Dali.Dali2Gear.GetInstance(id, temp);
                    break;
                // SH2MCG24, SBP2MCG324 and SH2DUG24 are also the three part numbers that
                // GetModulePartNumber returns for its special code pairs. A device detected that
                // way is therefore built from one of these Net classes.
                case "SH2MCG24":
                    module = Net.PNSH2MCG24.GetInstance(id, temp);
                    break;
                case "SBP2MCG324":
                    module = Net.PNSBP2MCG324.GetInstance(id, temp);
                    break;
                case "SH2DUG24":
                    module = Net.PNSH2DUG24.GetInstance(id, temp);
                    break;
                case "SH2WBU230N":
                    module = Net.PNSH2WBU230N.GetInstance(id, temp);
                    break;
                case "UWPMM1UL1X":
                    module = Lora.PNUWPMM1UL1X.GetInstance(id, temp);
                    break;
                case "UWPMM1UL2X":
                    module = Lora.PNUWPMM1UL2X.GetInstance(id, temp);
                    break;
                case "UWPA":
                    module = Lora.UWPA.GetInstance(id, temp);
                    break;
                // The long run of Smart entries starts here. Many of their keys are the same
                // strings GetModulePartNumber returns; for example, FW042S016 gives SBP2DI48524.
                // So a part number detected from firmware codes can be passed straight in.
                case "SBP2DI48524":
                    module = Smart.PnSb2Di48524.GetInstance(id, temp);
                    break;
                case "B4X_LS4_U":
                    module = Smart.PNB4XLS4U.GetInstance(id, temp);
                    break;
                case "B5X_LS4_U":
                    module = Smart.PNB5XLS4U.GetInstance(id, temp);
                    break;
                case "BEW_LS1_U":
                    module = Smart.PNBEWLS1U.GetInstance(id, temp);
                    break;
                case "BEW_LS2_U":
                    module = Smart.PNBEWLS2U.GetInstance(id, temp);
                    break;
                case "BEW_LS3_U":
                    module = Smart.PNBEWLS3U.GetInstance(id, temp);
                    break;
                case "BEW_LS4_U":
                    module = Smart.PNBEWLS4U.GetInstance(id, temp);
                    break;
                case "SH_8158":
                    module = Smart.PNSH8158.GetInstance(id, temp);
                    break;
                case "BDB_IOCP8_U":
                    module = Smart.PNBDBIOCP8U.GetInstance(id, temp);
                    break;
                case "BDB_IOCP8A_U":
                    module = Smart.PNBDBIOCP8AU.GetInstance(id, temp);
                    break;
                case "BDB_INCON8_U":
                    module = Smart.PNBDBINCON8U.GetInstance(id, temp);
                    break;
                case "BDB_INCON4_U":
                    module = Smart.PNBDBINCON4U.GetInstance(id, temp);
                    break;
                case "BDD_INCON4_U":
                    module = Smart.PNBDDINCON4U.GetInstance(id, temp);
                    break;
                case "SHPINCNT4":
                    module = Smart.PNSHPINCNT4.GetInstance(id, temp);
                    break;
                case "SHPINCNTS04":
                    module = Smart.PNSHPINCNTS04.GetInstance(id, temp);
                    break;
                case "B4X_PIR90_U":
                    module = Smart.PNB4XPIR90U.GetInstance(id, temp);
                    break;
                case "B5X_PIR90_U":
                    module = Smart.PNB5XPIR90U.GetInstance(id, temp);
                    break;
                case "SHA4XP90L":
                    module = Smart.PNSHA4XP90L.GetInstance(id, temp);
                    break;
                case "SHE5XP90L":
                    module = Smart.PNSHE5XP90L.GetInstance(id, temp);
                    break;
                case "SHA4XP150":
                    module = Smart.PNSHA4XP150.GetInstance(id, temp);
                    break;
                case "SHA4XP150L":
                    module = Smart.PNSHA4XP150L.GetInstance(id, temp);
                    break;
                case "SHE5XP150":
                    module = Smart.PNSHE5XP150.GetInstance(id, temp);
                    break;
                case "SHE5XP150L":
                    module = Smart.PNSHE5XP150L.GetInstance(id, temp);
                    break;
                case "SHSQP360L":
                    module = Smart.PNSHSQP360L.GetInstance(id, temp);
                    break;
                case "SBQP360L24M":
                    module = Smart.PNSBQP360L24M.GetInstance(id, temp);
                    break;
                case "SBQP360L24MF":
                    module = Smart.PNSBQP360L24MF.GetInstance(id, temp);
                    break;
                case "SBQP360L24MFO":
                    module = Smart.PNSBQP360L24MFO.GetInstance(id, temp);
                    break;
                case "SHQP360L7M":
                    module = Smart.PNSHQP360L7M.GetInstance(id, temp);
                    break;
                case "SHQP360L7MF":
                    module = Smart.PNSHQP360L7MF.GetInstance(id, temp);
                    break;
                case "SHQP360L7MFO":
                    module = Smart.PNSHQP360L7MFO.GetInstance(id, temp);
                    break;
                // Lower-case letters inside a key, such as the x in BSP_PIR90x_U and SHSPP90Lx,
                // are part of the string. The caller's value must carry them in exactly that form.
                case "BSP_PIR90x_U":
                    module = Smart.PNBSPPIR90xU.GetInstance(id, temp);
                    break;
                case "SHSPP90Lx":
                    module = Smart.PNSHSPP90Lx.GetInstance(id, temp);
                    break;
                case "BSD_PIR90_U":
                    module = Smart.PNBSDPIR90U.GetInstance(id, temp);
                    break;
                case "SHSDP90L":
                    module = Smart.PNSHSDP90L.GetInstance(id, temp);
                    break;
                case "BSB_PIR90_U":
                    module = Smart.PNBSBPIR90U.GetInstance(id, temp);
                    break;
                case "SHSBP90L":
                    module = Smart.PNSHSBP90L.GetInstance(id, temp);
                    break;
                case "BSH_LUX_U":
                    module = Smart.PNBSHLUXU.GetInstance(id, temp);
                    break;
                case "BSF_WAT_U":
                    module = Smart.PNBSFWATU.GetInstance(id, temp);
                    break;
                case "BSN_ANE_U":
                    module = Smart.PNBSNANEU.GetInstance(id, temp);
                    break;
                case "SHA4XTEMDIS":
                    module = Smart.PNSHA4XTEMDIS.GetInstance(id, temp);
                    break;
                case "SHE5XTEMDIS":
                    module = Smart.PNSHE5XTEMDIS.GetInstance(id, temp);
                    break;
                case "SHEKxTEMDIS":
                    module = Smart.PNSHEKxTEMDIS.GetInstance(id, temp);
                    break;
                case "BSI_TEMANA_U":
                    module = Smart.PNBSITEMANAU.GetInstance(id, temp);
                    break;
                case "BSI_TEMANB_U":
                    module = Smart.PNBSITEMANBU.GetInstance(id, temp);
                    break;
                case "BACC_KEYPAD_DC_U":
                    module = Smart.PNBACCKEYPADDCU.GetInstance(id, temp);
                    break;
                case "SHSUCOTL":
                    module = Smart.PNSHSUCOTL.GetInstance(id, temp);
                    break;
                case "SHSUCOTHL":
                    module = Smart.PNSHSUCOTHL.GetInstance(id, temp);
                    break;
                case "SHSUT":
                    module = Smart.PNSHSUT.GetInstance(id, temp);
                    break;
                case "SHSUTH":
                    module = Smart.PNSHSUTH.GetInstance(id, temp);
                    break;
                case "SHSUCOTD":
                    module = Smart.PNSHSUCOTD.GetInstance(id, temp);
                    break;
                case "SHSUCOTHD":
                    module = Smart.PNSHSUCOTHD.GetInstance(id, temp);
                    break;
                case "SHSUTD":
                    module = Smart.PNSHSUTD.GetInstance(id, temp);
                    break;
                case "SHSUTHD":
                    module = Smart.PNSHSUTHD.GetInstance(id, temp);
                    break;
                case "SHSUCOT":
                    module = Smart.PNSHSUCOT.GetInstance(id, temp);
                    break;
                case "SHSUCOTH":
                    module = Smart.PNSHSUCOTH.GetInstance(id, temp);
                    break;
                case "SHDRODC230":
                    module = Smart.PNSHDRODC230.GetInstance(id, temp);
                    break;
                case "SH2ROAC224":
                    module = Smart.PNSH2ROAC224.GetInstance(id, temp);
                    break;
                case "SH2RODC224":
                    module = Smart.PNSH2RODC224.GetInstance(id, temp);
                    break;
                case "SH2RE16A2E230":
                    module = Smart.PNSH2RE16A2E230.GetInstance(id, temp);
                    break;
                case "SH2EM16A230":
                    module = Smart.PNSH2EM16A230.GetInstance(id, temp);
                    break;
                case "SB2REP230":
                    module = Smart.PNSB2REP230.GetInstance(id, temp);
                    break;
                case "SH2RE16A4":
                    module = Smart.PNSH2RE16A4.GetInstance(id, temp);
                    break;
                case "BDA_RE13A_U":
                    module = Smart.PNBDARE13AU.GetInstance(id, temp);
                    break;
                case "SH2D500WE230":
                    module = Smart.PNSH2D500WE230.GetInstance(id, temp);
                    break;
                case "SH2D500W1230":
                    module = Smart.PNSH2D500W1230.GetInstance(id, temp);
                    break;
                case "SH2D10V424":
                    module = Smart.PNSH2D10V424.GetInstance(id, temp);
                    break;
                case "SH2SSTRI424":
                    module = Smart.PNSH2SSTRI424.GetInstance(id, temp);
                    break;
                case "SH2INDI424":
                    module = Smart.PNSH2INDI424.GetInstance(id, temp);
                    break;
                case "SB2DALIT8230":
                    module = Smart.PNSB2DALIT8230.GetInstance(id, temp);
                    break;
                case "BSG_SMO_U":
                    module = Smart.PNBSGSMOU.GetInstance(id, temp);
                    break;
                case "BSG_SMOA_U":
                    module = Smart.PNBSGSMOAU.GetInstance(id, temp);
                    break;
                case "SBB4I":
                    module = Smart.PNSBB4I.GetInstance(id, temp);
                    break;
                case "SBB2I":
                    module = Smart.PNSBB2I.GetInstance(id, temp);
                    break;
                case "SBB4I2O230":
                    module = Smart.PNSBB4I2O230.GetInstance(id, temp);
                    break;
                case "SBB4I2O230B":
                    module = Smart.PNSBB4I2O230B.GetInstance(id, temp);
                    break;
                case "SBB4I2O230T":
                    module = Smart.PNSBB4I2O230T.GetInstance(id, temp);
                    break;
                // Each related variant needs its own case, because the switch never matches by
                // prefix. SBB4I2O230T6TB is not caught by the SBB4I2O230T6 entry above it, and the
                // reverse holds too.
                case "SBB4I2O230T6":
                    module = Smart.PNSBB4I2O230T6.GetInstance(id, temp);
                    break;
                case "SBB4I2O230T6TB":
                    module = Smart.PNSBB4I2O230T6TB.GetInstance(id, temp);
                    break;
                case "SBB4I2O24":
                    module = Smart.PNSBB4I2O24.GetInstance(id, temp);
                    break;
                case "SBB4I2O24B":
                    module = Smart.PNSBB4I2O24B.GetInstance(id, temp);
                    break;
                case "SBB4I2O24T":
                    module = Smart.PNSBB4I2O24T.GetInstance(id, temp);
                    break;
                case "SBB4I2O24T6":
                    module = Smart.PNSBB4I2O24T6.GetInstance(id, temp);
                    break;
                case "SBB4I2O24T6TB":
                    module = Smart.PNSBB4I2O24T6TB.GetInstance(id, temp);
                    break;
                case "SHA4XLS2TEMDIS":
                    module = Smart.PNSHA4XLS2TEMDIS.GetInstance(id, temp);
                    break;
                case "SHE5XLS2TEMDIS":
                    module = Smart.PNSHE5XLS2TEMDIS.GetInstance(id, temp);
                    break;
                case "SHA4XLS2TEMDISU":
                    module = Smart.PNSHA4XLS2TEMDISU.GetInstance(id, temp);
                    break;
                case "SHE5XLS2TEMDISU":
                    module = Smart.PNSHE5XLS2TEMDISU.GetInstance(id, temp);
                    break;
                case "SHA4XLS4TH":
                    module = Smart.PNSHA4XLS4TH.GetInstance(id, temp);
                    break;
                case "SHE5XLS4TH":
                    module = Smart.PNSHE5XLS4TH.GetInstance(id, temp);
                    break;
                case "BDA_INVOL_U":
                    module = Smart.PNBDAINVOLU.GetInstance(id, temp);
                    break;
                case "SHPINV2T1P124":
                    module = Smart.PNSHPINV2T1P124.GetInstance(id, temp);
                    break;
                case "SHPINV324":
                    module = Smart.PNSHPINV324.GetInstance(id, temp);
                    break;
                case "SHPINT1P1":
                    module = Smart.PNSHPINT1P1.GetInstance(id, temp);
                    break;
                case "SHPOUTV224":
                    module = Smart.PNSHPOUTV224.GetInstance(id, temp);
                    break;
                case "SHPINA224":
                    module = Smart.PNSHPINA224.GetInstance(id, temp);
                    break;
                case "SHA4XLS4P90L":
                    module = Smart.PNSHA4XLS4P90L.GetInstance(id, temp);
                    break;
                case "SHE5XLS4P90L":
                    module = Smart.PNSHE5XLS4P90L.GetInstance(id, temp);
                    break;
                case "SH2RE1A424":
                    module = Smart.PNSH2RE1A424.GetInstance(id, temp);
                    break;
                case "SHPINNI2":
                    module = Smart.PNSHPINNI2.GetInstance(id, temp);
                    break;
                case "SHG503WLS6":
                    module = Smart.PNSHG503WLS6.GetInstance(id, temp);
                    break;
                case "SHG503BLS6":
                    module = Smart.PNSHG503BLS6.GetInstance(id, temp);
                    break;
                case "SHG060WLS4":
                    module = Smart.PNSHG060WLS4.GetInstance(id, temp);
                    break;
                case "SHG060BLS4":
                    module = Smart.PNSHG060BLS4.GetInstance(id, temp);
                    break;
                case "SHG503WSLD":
                    module = Smart.PNSHG503WSLD.GetInstance(id, temp);
                    break;
                case "SHG503BSLD":
                    module = Smart.PNSHG503BSLD.GetInstance(id, temp);
                    break;
                case "SHG060WSLD":
                    module = Smart.PNSHG060WSLD.GetInstance(id, temp);
                    break;
                case "SHG060BSLD":
                    module = Smart.PNSHG060BSLD.GetInstance(id, temp);
                    break;
                case "SHG503WSLT":
                    module = Smart.PNSHG503WSLT.GetInstance(id, temp);
                    break;
                case "SHG503BSLT":
                    module = Smart.PNSHG503BSLT.GetInstance(id, temp);
                    break;
                case "SHG060WSLT":
                    module = Smart.PNSHG060WSLT.GetInstance(id, temp);
                    break;
                case "SHG060BSLT":
                    module = Smart.PNSHG060BSLT.GetInstance(id, temp);
                    break;
                // The entries from here to the end create classes from the Widup namespace.
                // Several of their keys, such as SHE5XWLS4 and SHJWRE10AE230, are also results of
                // GetModulePartNumber (FW034S032 and FW037S016).
                case "SHE5XWLS4":
                    module = Widup.PNSHE5XWLS4.GetInstance(id, temp);
                    break;
                case "SHA4XWLS4":
                    module = Widup.PNSHA4XWLS4.GetInstance(id, temp);
                    break;
                case "SHDWRE16AE230":
                    module = Widup.PNSHDWRE16AE230.GetInstance(id, temp);
                    break;
                case "SHDWEM16A230":
                    module = Widup.PNSHDWEM16A230.GetInstance(id, temp);
                    break;
                case "SHDWWISEN":
                    module = Widup.PNSHDWWISEN.GetInstance(id, temp);
                    break;
                case "SHDWWISENIN1":
                    module = Widup.PNSHDWWISENIN1.GetInstance(id, temp);
                    break;
                case "SHJWRE10AE230":
                    module = Widup.PNSHJWRE10AE230.GetInstance(id, temp);
                    break;
                case "SHJWRE10AE115":
                    module = Widup.PNSHJWRE10AE115.GetInstance(id, temp);
                    break;
                case "SHJWRE10AEBLS230":
                    module = Widup.PNSHJWRE10AEBLS230.GetInstance(id, temp);
                    break;
                case "SHJWRE10AEWLS230":
                    module = Widup.PNSHJWRE10AEWLS230.GetInstance(id, temp);
                    break;
                case "SHJWEM16A230":
                    module = Widup.PNSHJWEM16A230.GetInstance(id, temp);
                    break;
                case "SHJWEM16A115":
                    module = Widup.PNSHJWEM16A115.GetInstance(id, temp);
                    break;
                case "SHJWD200WE230":
                    module = Widup.PNSHJWD200WE230.GetInstance(id, temp);
                    break;
                case "SHJWD200WE115":
                    module = Widup.PNSHJWD200WE115.GetInstance(id, temp);
                    break;
                case "SHJWD200WEBLS230":
                    module = Widup.PNSHJWD200WEBLS230.GetInstance(id, temp);
                    break;
                case "SHJWD200WEWLS230":
                    module = Widup.PNSHJWD200WEWLS230.GetInstance(id, temp);
                    break;
                case "SHE5XWLS4WFT":
                    module = Widup.PNSHE5XWLS4WFT.GetInstance(id, temp);
                    break;
                case "SHE5XWLS4BFT":
                    module = Widup.PNSHE5XWLS4BFT.GetInstance(id, temp);
                    break;
                case "SHE5XWLS4WF":
                    module = Widup.PNSHE5XWLS4WF.GetInstance(id, temp);
                    break;
                case "SHE5XWLS4BF":
                    module = Widup.PNSHE5XWLS4BF.GetInstance(id, temp);
                    break;
                case "SBP2WREP230":
                    module = Widup.PNSBP2WREP230.GetInstance(id, temp);
                    break;
                case "SHJWINS04230":
                    module = Widup.PNSHJWINS04230.GetInstance(id, temp);
                    break;
                case "SHJWINS04115":
                    module = Widup.PNSHJWINS04115.GetInstance(id, temp);
                    break;
            }

            // Returns either the instance from the matched case or null. No exception is raised
            // here for an unknown part number.
            return module;
        }

        /// <summary>
        /// Gets new module as transparent DCT.
        /// </summary>
        /// <param name="pn">A string with a Part Number.</param>
        /// <param name="id">Module identificator.</param>
        /// <param name="temp">Type of module.</param>
        /// <returns>Module.</returns>
        public static IModule GetNewModuleDct(string pn, int? id = null, bool? temp = false)
        {
            // The five fixed part numbers are tested before the registry. If the Modbus driver
            // registry held a device under one of these names, the fixed class would still win and
            // GetDevice would not be called. Here temp defaults to false, whereas GetNewModule
            // defaults it to true, so the two factories pass a different temp when the caller
            // leaves it out.
            if (pn == "TCPIPMASTERDCT")
            {
                // The fixed branches pass only id and temp. The Modbus branches further down also
                // hand pn to GetInstance, because a single class answers for every registry device
                // of that protocol; the part number is the only thing that tells one such call
                // from another.
                return Net.PNTCPIPMASTERDCT.GetInstance(id, temp);
            }
            else if (pn == "RS485COM1MASTER")
            {
                // The two RS485 master keys differ only in the COM number and resolve to different
                // classes.
                return Net.PNRS485COM1MASTER.GetInstance(id, temp);
            }
            else if (pn == "RS485COM2MASTER")
            {
                return Net.PNRS485COM2MASTER.GetInstance(id, temp);
            }
            else if (pn == "DCTCONVERTERTCP")
            {
                return Dct.DctConverterTcp.GetInstance(id, temp);
            }
            else if (pn == "DCTCONVERTEROVERTCP")
            {
                // DCTCONVERTERTCP and DCTCONVERTEROVERTCP are separate strings. Because the tests
                // use equality, not prefix matching, the longer name is never caught by the
                // earlier test for the shorter one.
                return Dct.DctConverterOverTcp.GetInstance(id, temp);
            }
            else
            {
                // Any other part number is looked up in the Modbus driver registry through the
                // Drivers property. What GetDevice returns for an unknown name is decided there;
                // the tests that follow cope with a null result.
                ModbusDrivers.DeviceInfo deviceInfo = Drivers.GetDevice(pn);

                // The null-conditional chain sends a missing device, missing driver info or
                // missing driver item to the final return null instead of throwing. Only
                // MODBUS_RTU and MODBUS_TCP produce a module. A device whose driver item declares
                // any other PROTOCOL_TYPE value also gets null.
                if (deviceInfo?.DriverInfo?.DriverItem != null &&
                    deviceInfo.DriverInfo.DriverItem.Protocol == PROTOCOL_TYPE.MODBUS_RTU)
                {
                    // For example, a registry device whose driver item has Protocol MODBUS_RTU
                    // reaches this call with its own pn, id and temp. The returned instance is
                    // whatever ModuleModbusRtu.GetInstance produces.
                    return Dct.ModuleModbusRtu.GetInstance(pn, id, temp);
                }
                else if (deviceInfo?.DriverInfo?.DriverItem != null &&
                    deviceInfo.DriverInfo.DriverItem.Protocol == PROTOCOL_TYPE.MODBUS_TCP)
                {
                    // The TCP branch repeats the same null guard before reading Protocol. Each
                    // condition stands alone, so changing one branch does not weaken the other.
                    return Dct.ModuleModbusTcpIp.GetInstance(pn, id, temp);
                }
            }

            // Reached on a registry miss, on a device entry with a missing link in its chain, or
            // on a protocol other than the two Modbus types. The fixed-name branches always return
            // earlier.
            return null;
        }

        /// <summary>
        /// Gets Patn number from firmware codes.
        /// </summary>
        /// <param name="family">Family code.</param>
        /// <param name="subFamily">SubFamily code.</param>
        /// <param name="fwRevision">Firmware revision.</param>
        /// <returns>Returns a string with the part number for the detected module or NONE if not exits.</returns>
        public static string GetModulePartNumber(int family, int subFamily, int fwRevision)
        {
            // Three code pairs are matched whole before the padded key is built, and both values
            // must match together. Family 100000 with any other subfamily skips this branch and
            // goes to the key lookup. There its six digits produce a key such as FW100000S016 that
            // no case lists, so the result is NONE.
            if (family == 100000 && subFamily == 100000)
            {
                return "SH2MCG24";
            }
            else if (family == 100001 && subFamily == 100001)
            {
                return "SH2DUG24";
            }
            else if (family == 100002 && subFamily == 100002)
            {
                return "SBP2MCG324";
            }

            // NONE is the undetected-module value for this class. GetModuleMaxFwRevision has an
            // explicit case that maps it to "0".
            string moduleName = "NONE";

            // Normal detection process.
            StringBuilder key = new StringBuilder();
            // The key has the form FW, then a three-digit family, then S, then a three-digit
            // subfamily. Family 10 with subfamily 48 gives FW010S048, which the switch maps to
            // BSD_PIR90_U.
            key.Append("FW");
            // InvariantCulture keeps the number text free of culture-specific formatting.
            // PadLeft(3, '0') only widens: 7 becomes 007, but 1234 stays 1234, and -1 becomes 0-1.
            // Neither of the last two matches any case.
            key.Append(family.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0'));
            key.Append('S');
            // The subfamily goes through an interpolated string, but the text is the same as
            // appending the padded value directly. Every subfamily in the table below is a
            // multiple of 16, from 016 up to 192, so a value like 17 or 0 always falls to the
            // default.
            key.Append($"{subFamily.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0')}");

            // Cases are matched as exact strings. A family/subfamily combination that is not
            // listed, such as FW027S016, goes to the default branch and is logged.
            switch (key.ToString())
            {
                // Within a family, the subfamily picks the variant. FW000S016 and FW000S032 differ
                // only in the second number and give B4X_LS4_U and B5X_LS4_U.
                case "FW000S016":
                    moduleName = "B4X_LS4_U"; break;
                case "FW000S032":
                    moduleName = "B5X_LS4_U"; break;
                case "FW000S048":
                    moduleName = "SHA4XLS4TH"; break;
                case "FW000S064":
                    moduleName = "SHE5XLS4TH"; break;
                case "FW001S016":
                    moduleName = "BEW_LS4_U"; break;
                case "FW001S032":
                    moduleName = "BEW_LS3_U"; break;
                case "FW001S048":
                    moduleName = "BEW_LS2_U"; break;
                case "FW001S064":
                    moduleName = "BEW_LS1_U"; break;
                case "FW001S080":
                    moduleName = "SH_8158"; break;
                case "FW002S016":
                    moduleName = "BDB_IOCP8_U"; break;
                case "FW002S032":
                    moduleName = "BDB_IOCP8A_U"; break;
                case "FW002S048":
                    moduleName = "BDB_INCON8_U"; break;
                case "FW002S064":
                    moduleName = "BDB_INCON4_U"; break;
                case "FW002S080":
                    moduleName = "BDD_INCON4_U"; break;
                case "FW003S016":
                    moduleName = "SHDRODC230"; break;
                case "FW003S032":
                    moduleName = "SH2RODC224"; break;
                case "FW003S048":
                    moduleName = "SH2ROAC224"; break;
                case "FW004S016":
                    moduleName = "SHPINV2T1P124"; break;
                case "FW004S032":
                    moduleName = "SHPINV324"; break;
                case "FW004S048":
                    moduleName = "SHPINT1P1"; break;
                case "FW004S064":
                    moduleName = "SHPINNI2"; break;
                case "FW004S080":
                    moduleName = "SHPINA224"; break;
                case "FW005S016":
                    moduleName = "SH2D500WE230"; break;
                case "FW005S032":
                    moduleName = "SH2D500W1230"; break;
                case "FW006S016":
                    moduleName = "SH2RE16A2E230"; break;
                case "FW006S032":
                    moduleName = "SH2EM16A230"; break;
                case "FW007S016":
                    moduleName = "BDA_RE13A_U"; break;
                case "FW007S032":
                    moduleName = "SH2RE16A4"; break;
                case "FW008S016":
                    moduleName = "SHA4XTEMDIS"; break;
                case "FW008S032":
                    moduleName = "SHE5XTEMDIS"; break;
                case "FW008S048":
                    moduleName = "SHEKxTEMDIS"; break;
                case "FW009S016":
                    moduleName = "BSI_TEMANA_U"; break;
                case "FW009S032":
                    moduleName = "BSI_TEMANB_U"; break;
                case "FW010S016":
                    moduleName = "B4X_PIR90_U"; break;
                case "FW010S032":
                    moduleName = "B5X_PIR90_U"; break;
                case "FW010S048":
                    moduleName = "BSD_PIR90_U"; break;
                case "FW010S064":
                    moduleName = "BSB_PIR90_U"; break;
                case "FW010S080":
                    moduleName = "BSP_PIR90x_U"; break;
                case "FW010S096":
                    moduleName = "SHA4XP90L"; break;
                case "FW010S112":
                    moduleName = "SHE5XP90L"; break;
                case "FW010S128":
                    moduleName = "SHSQP360L"; break;
                // Family 010 has the most variants, twelve subfamilies from 016 to 192, so a new
                // variant in this family has to use a subfamily value not already taken.
                case "FW010S144":
                    moduleName = "SHSDP90L"; break;
                case "FW010S160":
                    moduleName = "SHSBP90L"; break;
                case "FW010S176":
                    moduleName = "SHSPP90Lx"; break;
                case "FW010S192":
                    moduleName = "BSH_LUX_U"; break;
                case "FW011S016":
                    moduleName = "BSF_WAT_U"; break;
                case "FW012S016":
                    moduleName = "BACC_KEYPAD_DC_U"; break;
                case "FW013S016":
                    moduleName = "SH2SSTRI424"; break;
                case "FW013S032":
                    moduleName = "SH2RE1A424"; break;
                case "FW014S016":
                    moduleName = "BSG_SMO_U"; break;
                case "FW014S032":
                    moduleName = "BSG_SMOA_U"; break;
                case "FW015S016":
                    moduleName = "SH2D10V424"; break;
                case "FW016S016":
                    moduleName = "BDA_INVOL_U"; break;
                case "FW017S016":
                    moduleName = "BSN_ANE_U"; break;
                case "FW018S016":
                    moduleName = "SHA4XLS4P90L"; break;
                case "FW018S032":
                    moduleName = "SHE5XLS4P90L"; break;
                case "FW019S016":
                    moduleName = "SH2INDI424"; break;
                case "FW020S016":
                    moduleName = "SHPOUTV224"; break;
                case "FW021S016":
                    moduleName = "SHSUCOT"; break;
                case "FW021S032":
                    moduleName = "SHSUCOTH"; break;
                case "FW021S048":
                    moduleName = "SHSUT"; break;
                case "FW021S064":
                    moduleName = "SHSUTH"; break;
                case "FW021S080":
                    moduleName = "SHSUCOTD"; break;
                case "FW021S096":
                    moduleName = "SHSUCOTHD"; break;
                case "FW021S112":
                    moduleName = "SHSUTD"; break;
                case "FW021S128":
                    moduleName = "SHSUTHD"; break;
                case "FW021S144":
                    moduleName = "SHSUCOTL"; break;
                case "FW021S160":
                    moduleName = "SHSUCOTHL"; break;
                case "FW022S016":
                    moduleName = "SHA4XP150"; break;
                case "FW022S032":
                    moduleName = "SHA4XP150L"; break;
                case "FW022S048":
                    moduleName = "SHE5XP150"; break;
                case "FW022S064":
                    moduleName = "SHE5XP150L"; break;
                case "FW023S016":
                    moduleName = "SHG503WLS6"; break;
                case "FW023S032":
                    moduleName = "SHG503BLS6"; break;
                case "FW023S048":
                    moduleName = "SHG060WLS4"; break;
                case "FW023S064":
                    moduleName = "SHG060BLS4"; break;
                case "FW024S016":
                    moduleName = "SHG503WSLD"; break;
                case "FW024S032":
                    moduleName = "SHG503BSLD"; break;
                case "FW024S048":
                    moduleName = "SHG060WSLD"; break;
                case "FW024S064":
                    moduleName = "SHG060BSLD"; break;
                case "FW025S016":
                    moduleName = "SHG503WSLT"; break;
                case "FW025S032":
                    moduleName = "SHG503BSLT"; break;
                case "FW025S048":
                    moduleName = "SHG060WSLT"; break;
                case "FW025S064":
                    moduleName = "SHG060BSLT"; break;
                case "FW026S016":
                    moduleName = "SB2DALI230"; break;
                case "FW026S032":
                    moduleName = "SB2DALIT8230"; break;
                case "FW028S016":
                    moduleName = "SHPINCNT4"; break;
                case "FW028S032":
                    moduleName = "SHPINCNTS04"; break;
                case "FW029S016":
                    moduleName = "SB2REP230"; break;
                case "FW033S032":
                    moduleName = "SHDWEM16A230"; break;
                case "FW034S016":
                    moduleName = "SHA4XWLS4"; break;
                case "FW034S032":
                    moduleName = "SHE5XWLS4"; break;
                case "FW035S016":
                    moduleName = "SHDWWISEN"; break;
                case "FW035S032":
                    moduleName = "SHDWWISENIN1"; break;
                case "FW037S016":
                    moduleName = "SHJWRE10AE230"; break;
                case "FW037S032":
                    moduleName = "SHJWRE10AE115"; break;
                case "FW037S048":
                    moduleName = "SHJWRE10AEBLS230"; break;
                case "FW037S064":
                    moduleName = "SHJWRE10AEWLS230"; break;
                case "FW037S080":
                    moduleName = "SHJWEM16A230"; break;
                case "FW037S096":
                    moduleName = "SHJWEM16A115"; break;
                case "FW038S016":
                    moduleName = "SHJWD200WE230"; break;
                case "FW038S032":
                    moduleName = "SHJWD200WE115"; break;
                case "FW038S048":
                    moduleName = "SHJWD200WEBLS230"; break;
                case "FW038S064":
                    moduleName = "SHJWD200WEWLS230"; break;
                case "FW039S016":
                    moduleName = "SBB4I2O230"; break;
                case "FW039S032":
                    moduleName = "SBB4I2O24"; break;
                case "FW039S048":
                    moduleName = "SBB4I2O230T"; break;
                case "FW039S064":
                    moduleName = "SBB4I2O24T"; break;
                case "FW039S080":
                    moduleName = "SBB4I2O230T6"; break;
                case "FW039S096":
                    moduleName = "SBB4I2O24T6"; break;
                case "FW039S112":
                    moduleName = "SBB4I2O230B"; break;
                case "FW039S128":
                    moduleName = "SBB4I2O24B"; break;
                case "FW042S016":
                    moduleName = "SBP2DI48524"; break;
                case "FW044S016":
                    moduleName = "SHE5XWLS4WFT"; break;
                case "FW044S032":
                    moduleName = "SHE5XWLS4BFT"; break;
                case "FW044S048":
                    moduleName = "SHE5XWLS4WF"; break;
                case "FW044S064":
                    moduleName = "SHE5XWLS4BF"; break;
                case "FW046S016":
                    moduleName = "SBP2WREP230"; break;
                case "FW047S016":
                    moduleName = "SHA4XLS2TEMDIS"; break;
                case "FW047S032":
                    moduleName = "SHE5XLS2TEMDIS"; break;
                case "FW047S048":
                    moduleName = "SHA4XLS2TEMDISU"; break;
                case "FW047S064":
                    moduleName = "SHE5XLS2TEMDISU"; break;
                case "FW049S016":
                    moduleName = "SHJWINS04230"; break;
                case "FW049S032":
                    moduleName = "SHJWINS04115"; break;
                case "FW050S016":
                    moduleName = "SBQP360L24M"; break;
                case "FW050S032":
                    moduleName = "SBQP360L24MF"; break;
                case "FW050S048":
                    moduleName = "SBQP360L24MFO"; break;
                case "FW051S016":
                    moduleName = "SHQP360L7M"; break;
                case "FW051S032":
                    moduleName = "SHQP360L7MF"; break;
                case "FW051S048":
                    moduleName = "SHQP360L7MFO"; break;
                case "FW052S016":
                    moduleName = "SBB4I"; break;
                case "FW052S032":
                    moduleName = "SBB2I"; break;
                // Family 053 starts at subfamily 080 here and returns the T6TB variants. Their T6
                // counterparts without TB come from family 039 with the same subfamily numbers,
                // 080 and 096.
                case "FW053S080":
                    moduleName = "SBB4I2O230T6TB"; break;
                case "FW053S096":
                    moduleName = "SBB4I2O24T6TB"; break;
                default:
                    // An unknown pair is logged at Error level with the composed key, for example
                    // FW099S016, so the log shows the exact code that failed. The method still
                    // returns normally instead of throwing.
                    _logger.Error("FIRWMARE NOT KNOWN: {0}", key);
                    moduleName = "NONE";
                    break;
            }

            // Every path ends in a string literal, so this method never returns null. Callers
            // should test for NONE rather than for null.
            return moduleName;
        }

        /// <summary>
        /// Gets a max firmware revision to know if something has to change in device.
        /// </summary>
        /// <param name="modPartNunmber">Part number assigned to a module.</param>
        /// <returns>Returns a string with the firmware revision maximum.</returns>
        public static string GetModuleMaxFwRevision(string modPartNunmber)
        {
            // "0" is the result for any part number without a case. That includes null, since a
            // null switch value matches no case, and any unknown or differently-cased string.
            string modFwRevMax = "0";

            // Matching is exact and case-sensitive, as in GetNewModule. A part number returned by
            // GetModulePartNumber can therefore be passed here unchanged.
            switch (modPartNunmber)
            {
                // The explicit NONE case gives the same "0" as the fallback, so an undetected
                // module reads as revision zero.
                case "NONE":
                    modFwRevMax = "0";
                    break;
                // Most values are a single integer written as text. The method returns a string so
                // that the same result can also hold the dotted forms used by a few entries
                // further down.
                case "B4X_LS4_U":
                    modFwRevMax = "4";
                    break;
                case "B4X_PIR90_U":
                    modFwRevMax = "4";
                    break;
                case "B5X_LS4_U":
                    modFwRevMax = "4";
                    break;
                case "B5X_PIR90_U":
                    modFwRevMax = "4";
                    break;
                case "BACC_KEYPAD_DC_U":
                    modFwRevMax = "1";
                    break;
                case "BDA_RE13A_U":
                    modFwRevMax = "3";
                    break;
                case "BDB_INCON4_U":
                    modFwRevMax = "2";
                    break;
                case "BDB_INCON8_U":
                    modFwRevMax = "2";
                    break;
                case "BDB_IOCP8_U":
                    modFwRevMax = "2";
                    break;
                case "BDB_IOCP8A_U":
                    modFwRevMax = "2";
                    break;
                case "BDD_INCON4_U":
                    modFwRevMax = "2";
                    break;
                case "BEW_LS1_U":
                    modFwRevMax = "2";
                    break;
                case "BEW_LS2_U":
                    modFwRevMax = "2";
                    break;
                case "BEW_LS3_U":
                    modFwRevMax = "2";
                    break;
                case "BEW_LS4_U":
                    modFwRevMax = "2";
                    break;
                case "SH_8158":
                    modFwRevMax = "2";
                    break;
                case "BH8_RE20A4_230":
                    modFwRevMax = "1";
                    break;
                case "BPC_INCON2":
                    modFwRevMax = "1";
                    break;
                case "BPC_INCON2A":
                    modFwRevMax = "1";
                    break;
                case "BSB_PIR90_U":
                    modFwRevMax = "4";
                    break;
                case "BSD_PIR90_U":
                    modFwRevMax = "4";
                    break;
                case "BSP_PIR90x_U":
                    modFwRevMax = "4";
                    break;
                case "BSF_WAT_U":
                    modFwRevMax = "2";
                    break;
                case "BSG_SMO_U":
                    modFwRevMax = "2";
                    break;
                case "BSG_SMOA_U":
                    modFwRevMax = "2";
                    break;
                case "BSH_LUX_U":
                    modFwRevMax = "3";
                    break;
                case "SHSUCOTL":
                    modFwRevMax = "6";
                    break;
                case "SHSUCOTHL":
                    modFwRevMax = "6";
                    break;
                case "SHSUT":
                    modFwRevMax = "6";
                    break;
                case "SHSUTH":
                    modFwRevMax = "6";
                    break;
                case "SHSUCOTD":
                    modFwRevMax = "6";
                    break;
                case "SHSUCOTHD":
                    modFwRevMax = "6";
                    break;
                case "SHSUTD":
                    modFwRevMax = "6";
                    break;
                case "SHSUTHD":
                    modFwRevMax = "6";
                    break;
                case "SHSUCOT":
                    modFwRevMax = "6";
                    break;
                case "SHSUCOTH":
                    modFwRevMax = "6";
                    break;
                case "BSI_TEMANA_U":
                    modFwRevMax = "2";
                    break;
                case "BSI_TEMANB_U":
                    modFwRevMax = "2";
                    break;
                case "BSN_ANE_U":
                    modFwRevMax = "2";
                    break;
                case "SH2D10V424":
                    modFwRevMax = "3";
                    break;
                case "SH2D500WE230":
                    modFwRevMax = "6";
                    break;
                case "SH2D500W1230":
                    modFwRevMax = "6";
                    break;
                case "SHPINCNT4":
                    modFwRevMax = "1";
                    break;
                case "SHPINCNTS04":
                    modFwRevMax = "1";
                    break;
                case "SH2INDI424":
                    modFwRevMax = "6";
                    break;
                // The four Net modules in this table, SH2MCG24, SBP2MCG324, SH2DUG24 and
                // SH2WBU230N, use three-part dotted revisions such as 2.0.2; every other entry is
                // a single number. Anyone comparing results has to handle both shapes, since
                // int.Parse on 2.0.2 throws a FormatException.
                case "SH2MCG24":
                    modFwRevMax = "2.0.2";
                    break;
                case "SBP2MCG324":
                    modFwRevMax = "2.0.2";
                    break;
                case "SH2DUG24":
                    modFwRevMax = "1.0.5";
                    break;
                // SH2WBU230N has no code pair in GetModulePartNumber, so its revision is only
                // reached by passing its part number directly.
                case "SH2WBU230N":
                    modFwRevMax = "2.0.6";
                    break;
                case "SH2RE16A2E230":
                    modFwRevMax = "7";
                    break;
                case "SH2EM16A230":
                    modFwRevMax = "7";
                    break;
                case "SB2REP230":
                    modFwRevMax = "1";
                    break;
                case "SH2RE16A4":
                    modFwRevMax = "4";
                    break;
                case "SH2ROAC224":
                    modFwRevMax = "4";
                    break;
                case "SH2RODC224":
                    modFwRevMax = "4";
                    break;
                case "SH2SSTRI424":
                    modFwRevMax = "1";
                    break;
                case "SHA4XLS4TH":
                    modFwRevMax = "4";
                    break;
                case "SHA4XP90L":
                    modFwRevMax = "4";
                    break;
                case "SHA4XTEMDIS":
                    modFwRevMax = "4";
                    break;
                case "SHDRODC230":
                    modFwRevMax = "4";
                    break;
                case "SHE5XLS4TH":
                    modFwRevMax = "4";
                    break;
                case "SHE5XP90L":
                    modFwRevMax = "4";
                    break;
                case "SHE5XTEMDIS":
                    modFwRevMax = "4";
                    break;
                case "SHEKxTEMDIS":
                    modFwRevMax = "4";
                    break;
                case "SHPOUTV224":
                    modFwRevMax = "1";
                    break;
                case "SHPINT1P1":
                    modFwRevMax = "1";
                    break;
                case "SHPINV2T1P124":
                    modFwRevMax = "1";
                    break;
                case "SHPINA224":
                    modFwRevMax = "1";
                    break;
                case "SHPINV324":
                    modFwRevMax = "1";
                    break;
                case "BDA_INVOL_U":
                    modFwRevMax = "1";
                    break;
                case "SHSBP90L":
                    modFwRevMax = "4";
                    break;
                case "SHSDP90L":
                    modFwRevMax = "4";
                    break;
                case "SHSPP90Lx":
                    modFwRevMax = "4";
                    break;
                case "SHSQP360L":
                    modFwRevMax = "4";
                    break;
                case "SBQP360L24M":
                    modFwRevMax = "2";
                    break;
                case "SBQP360L24MF":
                    modFwRevMax = "2";
                    break;
                case "SBQP360L24MFO":
                    modFwRevMax = "2";
                    break;
                case "SHQP360L7M":
                    modFwRevMax = "2";
                    break;
                case "SHQP360L7MF":
                    modFwRevMax = "2";
                    break;
                case "SHQP360L7MFO":
                    modFwRevMax = "2";
                    break;
                case "SHDWRE16AE230":
                    modFwRevMax = "2";
                    break;
                case "SHDWEM16A230":
                    modFwRevMax = "2";
                    break;
                case "SHA4XWLS4":
                    modFwRevMax = "1";
                    break;
                case "SHE5XWLS4":
                    modFwRevMax = "1";
                    break;
                case "SHA4XP150":
                    modFwRevMax = "3";
                    break;
                case "SHA4XP150L":
                    modFwRevMax = "3";
                    break;
                case "SHE5XP150":
                    modFwRevMax = "3";
                    break;
                case "SHE5XP150L":
                    modFwRevMax = "3";
                    break;
                case "SHA4XLS4P90L":
                    modFwRevMax = "4";
                    break;
                case "SHE5XLS4P90L":
                    modFwRevMax = "4";
                    break;
                case "SH2RE1A424":
                    modFwRevMax = "2";
                    break;
                case "SHPINNI2":
                    modFwRevMax = "2";
                    break;
                case "SHG503WLS6":
                    modFwRevMax = "2";
                    break;
                case "SHG503BLS6":
                    modFwRevMax = "2";
                    break;
                case "SHG060WLS4":
                    modFwRevMax = "2";
                    break;
                case "SHG060BLS4":
                    modFwRevMax = "2";
                    break;
                case "SHG503WSLD":
                    modFwRevMax = "3";
                    break;
                case "SHG503BSLD":
                    modFwRevMax = "3";
                    break;
                case "SHG060WSLD":
                    modFwRevMax = "3";
                    break;
                case "SHG060BSLD":
                    modFwRevMax = "3";
                    break;
                case "SHG503WSLT":
                    modFwRevMax = "3";
                    break;
                case "SHG503BSLT":
                    modFwRevMax = "3";
                    break;
                case "SHG060WSLT":
                    modFwRevMax = "3";
                    break;
                case "SHG060BSLT":
                    modFwRevMax = "3";
                    break;
                // SB2DALI230 and SB2DALIT8230 have different ceilings, 7 and 5, even though
                // GetModulePartNumber reaches both through family 026. Each name is looked up on
                // its own.
                case "SB2DALI230":
                    modFwRevMax = "7";
                    break;
                case "SB2DALIT8230":
                    modFwRevMax = "5";
                    break;
                case "SHDWWISEN":
                    modFwRevMax = "3";
                    break;
                case "SHDWWISENIN1":
                    modFwRevMax = "3";
                    break;
                case "SHJWRE10AE230":
                    modFwRevMax = "4";
                    break;
                case "SHJWRE10AE115":
                    modFwRevMax = "4";
                    break;
                case "SHJWRE10AEBLS230":
                    modFwRevMax = "4";
                    break;
                case "SHJWRE10AEWLS230":
                    modFwRevMax = "4";
                    break;
                case "SHJWEM16A230":
                    modFwRevMax = "4";
                    break;
                case "SHJWEM16A115":
                    modFwRevMax = "4";
                    break;
                case "SHJWD200WE230":
                    modFwRevMax = "5";
                    break;
                case "SHJWD200WE115":
                    modFwRevMax = "5";
                    break;
                case "SHJWD200WEBLS230":
                    modFwRevMax = "5";
                    break;
                case "SHJWD200WEWLS230":
                    modFwRevMax = "5";
                    break;
                case "SBB4I2O230":
                    modFwRevMax = "2";
                    break;
                case "SBB4I2O24":
                    modFwRevMax = "2";
                    break;
                case "SBP2DI48524":
                    modFwRevMax = "3";
                    break;
                case "SHE5XWLS4WFT":
                    modFwRevMax = "2";
                    break;
                case "SHE5XWLS4BFT":
                    modFwRevMax = "2";
                    break;
                case "SHE5XWLS4WF":
                    modFwRevMax = "2";
                    break;
                case "SHE5XWLS4BF":
                    modFwRevMax = "2";
                    break;
                case "SBP2WREP230":
                    modFwRevMax = "2";
                    break;
                case "SHA4XLS2TEMDIS":
                    modFwRevMax = "3";
                    break;
                case "SHE5XLS2TEMDIS":
                    modFwRevMax = "3";
                    break;
                case "SHA4XLS2TEMDISU":
                    modFwRevMax = "1";
                    break;
                case "SHE5XLS2TEMDISU":
                    modFwRevMax = "1";
                    break;
                case "SHJWINS04230":
                    modFwRevMax = "2";
                    break;
                case "SHJWINS04115":
                    modFwRevMax = "2";
                    break;
                // The TB variants have ceiling 3, while the plain T6 forms just below have 2.
                // Related names share nothing, so a new variant needs its own case or it gets "0".
                case "SBB4I2O230T6TB":
                    modFwRevMax = "3";
                    break;
                case "SBB4I2O24T6TB":
                    modFwRevMax = "3";
                    break;
                case "SBB4I2O230T6":
                    modFwRevMax = "2";
                    break;
                case "SBB4I2O24T6":
                    modFwRevMax = "2";
                    break;
            }

            // Returns the value from the matched case, or "0" when nothing matched. The method
            // never throws for an unknown input.
            return modFwRevMax;
        }

        /// <summary>
        /// The measure unit of a unit label that an energy meter driver (VMUC export) gives its
        /// variables; a label that names no unit here is UnknownUnit.
        /// </summary>
        public static FENTATIA.Common.MeasureUnits CreateMeasureUnitFromEnergyDriver(string unit)
        {
            // Null becomes an empty string, then surrounding whitespace is removed and the text is
            // lower-cased with invariant rules. So " KWh " and "kwh" both reach the kwh case and
            // return Kwh, while empty or whitespace-only input matches nothing and gives
            // UnknownUnit.
            switch ((unit ?? string.Empty).Trim().ToLowerInvariant())
            {
                // Because of that normalization, every case label must be written in lower case. A
                // label added with an upper-case letter could never match.
                case "v": return FENTATIA.Common.MeasureUnits.Volt;
                case "a": return FENTATIA.Common.MeasureUnits.Ampere;
                // ma is its own case, separate from a. The switch compares the whole normalized
                // string, so one label never matches as a prefix of another.
                case "ma": return FENTATIA.Common.MeasureUnits.Milliampere;
                case "w": return FENTATIA.Common.MeasureUnits.Watt;
                case "kw": return FENTATIA.Common.MeasureUnits.KW;
                case "va": return FENTATIA.Common.MeasureUnits.VA;
                case "kva": return FENTATIA.Common.MeasureUnits.KVA;
                // var and kvar are labels separate from va and kva. Since the whole string is
                // compared, kvarh never falls into kvah or kva, and each suffix h selects its own
                // energy unit.
                case "var": return FENTATIA.Common.MeasureUnits.VAR;
                case "kvar": return FENTATIA.Common.MeasureUnits.kVAR;
                case "varh": return FENTATIA.Common.MeasureUnits.VARh;
                case "kvarh": return FENTATIA.Common.MeasureUnits.kVARh;
                case "kwh": return FENTATIA.Common.MeasureUnits.Kwh;
                case "kvah": return FENTATIA.Common.MeasureUnits.kVAh;
                case "pf": return FENTATIA.Common.MeasureUnits.PF;
                case "hz": return FENTATIA.Common.MeasureUnits.Hz;
                // The percent sign alone maps to Percentage. Trim also lets "% " with a trailing
                // space match.
                case "%": return FENTATIA.Common.MeasureUnits.Percentage;
                // A bare h maps to EmHour. m3/h keeps its slash inside the label, so only that
                // exact spelling matches after trimming and lowering, and "m3 / h" with spaces
                // does not.
                case "h": return FENTATIA.Common.MeasureUnits.EmHour;
                case "m3": return FENTATIA.Common.MeasureUnits.CubicMeters;
                case "m3/h": return FENTATIA.Common.MeasureUnits.CubicMeterPerHour;
                // l maps to Litri. An upper-case L also matches, because ToLowerInvariant has
                // already turned it into l.
                case "l": return FENTATIA.Common.MeasureUnits.Litri;
                case "kg": return FENTATIA.Common.MeasureUnits.kg;
                case "kj": return FENTATIA.Common.MeasureUnits.kJ;
                case "kcal": return FENTATIA.Common.MeasureUnits.kcal;
                // ToLowerInvariant turns °C into °c and °F into °f, so either case of the letter
                // matches. A label without the degree sign, such as C, is not matched.
                case "°c": return FENTATIA.Common.MeasureUnits.CelsiusDegrees;
                case "°f": return FENTATIA.Common.MeasureUnits.FahrenheitDegrees;
                // Anything else returns UnknownUnit rather than throwing. That includes mwh, or m³
                // written with a superscript digit, which stays m³ after lower-casing and so
                // differs from m3.
                default: return FENTATIA.Common.MeasureUnits.UnknownUnit;
            }
        }
    }
}
