/*
 * Holds a fixed catalog of part-number identifiers as public string constants and builds one list
 * of those identifiers by reflection. Callers can use a constant directly, and the compiler
 * inlines its value at each use site, or they can read PartNumbers, which GetPartNumbers fills
 * during type initialization. GetPartNumbers asks the runtime for the class's public static
 * fields, drops the one named NONE, and copies each remaining field's name into a new list.
 * Because the list holds field names rather than constant values, a constant whose value differs
 * from its identifier appears in the list under its identifier.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Being static, the class has no instances and every member is reached through the type; the
    /// static initializer that builds PartNumbers runs at the latest on first access to that field,
    /// and reading a constant never triggers it.
    /// </summary>
    public static class PartNumbersString
    {
        /// <summary>
        /// GetPartNumbers drops the field whose name equals this constant's value, so this field is
        /// the one left out of PartNumbers. The filter depends on name and value being the same
        /// text: if this field were renamed NO_PART but kept the value "NONE", NO_PART would be
        /// added to the list and nothing would be dropped.
        /// </summary>
        public const string NONE = "NONE";
        /// <summary>
        /// From here on, each constant's value is the same text as its identifier, with three
        /// exceptions marked below. For every other constant, the PartNumbers entry and the
        /// constant's value are therefore the same string.
        /// </summary>
        public const string B4X_LS4_U = "B4X_LS4_U";
        public const string B4X_PIR90_U = "B4X_PIR90_U";
        /// <summary>
        /// Because these are const, their values are compiled into every assembly that references
        /// them; a changed value here takes effect in another assembly only after that assembly is
        /// rebuilt.
        /// </summary>
        public const string B5X_LS4_U = "B5X_LS4_U";
        public const string B5X_PIR90_U = "B5X_PIR90_U";
        public const string BACC_KEYPAD_DC_U = "BACC_KEYPAD_DC_U";
        public const string BDA_RE13A_U = "BDA_RE13A_U";
        public const string BDB_INCON4_U = "BDB_INCON4_U";
        public const string BDB_INCON8_U = "BDB_INCON8_U";
        public const string BDB_IOCP8_U = "BDB_IOCP8_U";
        public const string BDB_IOCP8A_U = "BDB_IOCP8A_U";
        public const string BDD_INCON4_U = "BDD_INCON4_U";
        public const string BEW_LS1_U = "BEW_LS1_U";
        public const string BEW_LS2_U = "BEW_LS2_U";
        public const string BEW_LS3_U = "BEW_LS3_U";
        public const string BEW_LS4_U = "BEW_LS4_U";
        public const string SH_8158 = "SH_8158";
        public const string BH8_RE20A4_230 = "BH8_RE20A4_230";
        public const string BPC_INCON2 = "BPC_INCON2";
        public const string BPC_INCON2A = "BPC_INCON2A";
        public const string BSB_PIR90_U = "BSB_PIR90_U";
        public const string BSD_PIR90_U = "BSD_PIR90_U";
        public const string BSF_WAT_U = "BSF_WAT_U";
        public const string BSG_SMO_U = "BSG_SMO_U";
        public const string BSG_SMOA_U = "BSG_SMOA_U";
        public const string BSH_LUX_U = "BSH_LUX_U";
        public const string BSI_TEMANA_U = "BSI_TEMANA_U";
        public const string BSI_TEMANB_U = "BSI_TEMANB_U";
        public const string BSN_ANE_U = "BSN_ANE_U";
        public const string BSP_PIR90x_U = "BSP_PIR90x_U";
        /// <summary>
        /// Mixed-case identifiers are kept exactly as written. An ordinal, case-sensitive
        /// comparison, like the string.Equals call in GetPartNumbers, treats "calendar_function" as
        /// a different string from this value.
        /// </summary>
        public const string Calendar_Function = "Calendar_Function";
        public const string Calendar_High_Priority = "Calendar_High_Priority";
        public const string Calendar_Low_Priority = "Calendar_Low_Priority";
        public const string Calendar_Medium_Priority = "Calendar_Medium_Priority";
        public const string CMD_MODBUS_MASTER_RTU = "CMD_MODBUS_MASTER_RTU";
        public const string CMD_MODBUS_MASTER_TCP_IP = "CMD_MODBUS_MASTER_TCP_IP";
        public const string CMD_SMS01 = "CMD_SMS01";
        public const string DEBUGMODULE = "DEBUGMODULE";
        public const string DH2_RE16A2E = "DH2_RE16A2E";
        /// <summary>
        /// Identifiers starting with FN__ (two underscores) and those starting with FN_ (one
        /// underscore, such as FN_Math and FN_Mail001 below) are different strings. A prefix test
        /// on "FN__" would miss the single-underscore ones, and a test on "FN_" would match both
        /// groups.
        /// </summary>
        public const string FN__AnalogComparator001 = "FN__AnalogComparator001";
        public const string FN__BAS_NOT001 = "FN__BAS_NOT001";
        public const string FN__CarHeating001 = "FN__CarHeating001";
        public const string FN__Counter001 = "FN__Counter001";
        public const string FN__Database001 = "FN__Database001";
        public const string FN__FnSms001 = "FN__FnSms001";
        public const string FN__HumidityLevel001 = "FN__HumidityLevel001";
        public const string FN__IntruderMain001 = "FN__IntruderMain001";
        public const string FN__IntruderSec002 = "FN__IntruderSec002";
        public const string FN__LGT002 = "FN__LGT002";
        public const string FN__LGT004 = "FN__LGT004";
        public const string FN__SmartLight = "FN__SmartLight";
        public const string FN__LightLevel001 = "FN__LightLevel001";
        public const string FN__MuliPulseFunction001 = "FN__MuliPulseFunction001";
        public const string FN__Multigate001 = "FN__Multigate001";
        public const string FN__Multigate001v2 = "FN__Multigate001v2";
        public const string FN__Multipulse001 = "FN__Multipulse001";
        public const string FN__Playback001 = "FN__Playback001";
        public const string FN__Rollerblind001 = "FN__Rollerblind001";
        public const string FN__Rollerblind002 = "FN__Rollerblind002";
        public const string FN__SCHEDULER002 = "FN__SCHEDULER002";
        public const string FN__DimmerSequence001 = "FN__DimmerSequence001";
        public const string FN__Sequence001 = "FN__Sequence001";
        public const string FN__SimulatedHabitation001 = "FN__SimulatedHabitation001";
        public const string FN__SIREN001 = "FN__SIREN001";
        public const string FN__SmokeAlarm001 = "FN__SmokeAlarm001";
        public const string FN__TempReg001 = "FN__TempReg001";
        public const string FN__TempSys001 = "FN__TempSys001";
        public const string FN__TempSys002 = "FN__TempSys002";
        public const string FN__TempSys003 = "FN__TempSys003";
        public const string FN__TempSysCool001 = "FN__TempSysCool001";
        public const string FN__TempSysHeat002 = "FN__TempSysHeat002";
        public const string FN__TempZone001 = "FN__TempZone001";
        public const string FN__Timer001 = "FN__Timer001";
        public const string FN__WaterAlarm001 = "FN__WaterAlarm001";
        public const string FN__WindowControl001 = "FN__WindowControl001";
        public const string FN__WindSpeed001 = "FN__WindSpeed001";
        public const string FN_Math = "FN_Math";
        public const string FN_MultiOuput = "FN_MultiOuput";
        public const string FN__SystemFunction001 = "FN__SystemFunction001";
        public const string LC__LOC_00 = "LC__LOC_00";
        public const string LC__LOC000 = "LC__LOC000";
        public const string LC__LOC001 = "LC__LOC001";
        public const string LC__LOCR00 = "LC__LOCR00";
        public const string FN_LightGroupCommand001 = "FN_LightGroupCommand001";
        public const string RS485COM1MASTER = "RS485COM1MASTER";
        public const string RS485COM1SLAVE = "RS485COM1SLAVE";
        public const string RS485COM2MASTER = "RS485COM2MASTER";
        public const string RS485COM2SLAVE = "RS485COM2SLAVE";
        /// <summary>
        /// TCPIPMASTER is a prefix of TCPIPMASTERDCT on the next line. A StartsWith("TCPIPMASTER")
        /// test matches both, so only a whole-string comparison tells them apart.
        /// </summary>
        public const string TCPIPMASTER = "TCPIPMASTER";
        public const string TCPIPMASTERDCT = "TCPIPMASTERDCT";
        public const string TCPIPSLAVE = "TCPIPSLAVE";
        public const string UWPMM1UL1X = "UWPMM1UL1X";
        public const string UWPMM1UL2X = "UWPMM1UL2X";
        /// <summary>
        /// Value and identifier differ here. The constant compiles to "VMODULELORA", but
        /// GetPartNumbers adds the field name "VMODULE_LORA_01", so the constant's value is not
        /// found in PartNumbers by an exact string search.
        /// </summary>
        public const string VMODULE_LORA_01 = "VMODULELORA";
        /// <summary>
        /// Second case where value and identifier differ. The value is "VMASTERLORA01", while the
        /// PartNumbers entry is the field name "VMASTER_LORA_01".
        /// </summary>
        public const string VMASTER_LORA_01 = "VMASTERLORA01";
        public const string SH2D10V424 = "SH2D10V424";
        public const string SH2D500WE230 = "SH2D500WE230";
        public const string SH2D500W1230 = "SH2D500W1230";
        public const string SH2INDI424 = "SH2INDI424";
        public const string SH2MCG24 = "SH2MCG24";
        public const string SBP2MCG324 = "SBP2MCG324";
        public const string SH2RE16A2E230 = "SH2RE16A2E230";
        public const string SH2RE16A4 = "SH2RE16A4";
        public const string SH2ROAC224 = "SH2ROAC224";
        public const string SH2RODC224 = "SH2RODC224";
        public const string SH2SSTRI424 = "SH2SSTRI424";
        public const string SHA4XLS4TH = "SHA4XLS4TH";
        public const string SHA4XP90L = "SHA4XP90L";
        public const string SHA4XTEMDIS = "SHA4XTEMDIS";
        public const string SHDRODC230 = "SHDRODC230";
        public const string SHE5XLS4TH = "SHE5XLS4TH";
        public const string SHE5XP90L = "SHE5XP90L";
        public const string SHE5XTEMDIS = "SHE5XTEMDIS";
        public const string SHEKxTEMDIS = "SHEKxTEMDIS";
        public const string SHPOUTV224 = "SHPOUTV224";
        public const string SHPINT1P1 = "SHPINT1P1";
        public const string SHPINV2T1P124 = "SHPINV2T1P124";
        public const string SHPINA224 = "SHPINA224";
        public const string SHPINV324 = "SHPINV324";
        public const string SHSBP90L = "SHSBP90L";
        public const string SHSDP90L = "SHSDP90L";
        public const string SHSPP90Lx = "SHSPP90Lx";
        public const string SHSQP360L = "SHSQP360L";
        /// <summary>
        /// These three values nest as prefixes: SBQP360L24M is a prefix of SBQP360L24MF, which is a
        /// prefix of SBQP360L24MFO. The SHQP360L7M group that follows has the same pattern, so
        /// telling them apart needs exact comparison.
        /// </summary>
        public const string SBQP360L24M = "SBQP360L24M";
        public const string SBQP360L24MF = "SBQP360L24MF";
        public const string SBQP360L24MFO = "SBQP360L24MFO";
        public const string SHQP360L7M = "SHQP360L7M";
        public const string SHQP360L7MF = "SHQP360L7MF";
        public const string SHQP360L7MFO = "SHQP360L7MFO";
        public const string SHDWRE16AE230 = "SHDWRE16AE230";
        public const string SHDWEM16A230 = "SHDWEM16A230";
        public const string SH2WBU230 = "SH2WBU230";
        public const string SBP2CPY24 = "SBP2CPY24";
        public const string SBP2WEB24 = "SBP2WEB24";
        public const string SH2WBU230N = "SH2WBU230N";
        public const string SHE5XWLS4 = "SHE5XWLS4";
        public const string SHA4XWLS4 = "SHA4XWLS4";
        public const string BDA_INVOL_U = "BDA_INVOL_U";
        public const string TRISORTER = "TRISORTER";
        public const string SHA4XLS4P90L = "SHA4XLS4P90L";
        public const string SHE5XLS4P90L = "SHE5XLS4P90L";
        public const string SH2RE1A424 = "SH2RE1A424";
        public const string SHPINNI2 = "SHPINNI2";
        public const string UPPER_RIGHT_PANEL = "UPPER_RIGHT_PANEL";
        public const string FN__BAS_MATH001 = "FN__BAS_MATH001";
        public const string FN__Timer002 = "FN__Timer002";
        public const string FN__Timer003 = "FN__Timer003";
        public const string FN_Mail001 = "FN_Mail001";
        public const string FN__LGT005 = "FN__LGT005";
        public const string FN__DimmerInternalSequence001 = "FN__DimmerInternalSequence001";
        public const string SHA4XP150 = "SHA4XP150";
        public const string SHA4XP150L = "SHA4XP150L";
        public const string SHE5XP150 = "SHE5XP150";
        public const string SHE5XP150L = "SHE5XP150L";
        public const string SHSUCOTL = "SHSUCOTL";
        public const string SHSUCOTHL = "SHSUCOTHL";
        public const string SHSUT = "SHSUT";
        public const string SHSUCOT = "SHSUCOT";
        public const string SHSUCOTH = "SHSUCOTH";
        public const string SHSUTH = "SHSUTH";
        public const string SHSUCOTD = "SHSUCOTD";
        public const string SHSUCOTHD = "SHSUCOTHD";
        public const string SHSUTD = "SHSUTD";
        public const string SHSUTHD = "SHSUTHD";
        /// <summary>
        /// The double underscore and the lowercase part after it belong to the text itself.
        /// GetPartNumbers adds each of these names unchanged, for example "EnergyGrp__em21_pf", so
        /// lookups must match that case exactly.
        /// </summary>
        public const string EnergyGrp__em21 = "EnergyGrp__em21";
        public const string EnergyGrp__em21_pf = "EnergyGrp__em21_pf";
        public const string EnergyGrp__em21_r = "EnergyGrp__em21_r";
        public const string EnergyGrp__em23_av2_av9 = "EnergyGrp__em23_av2_av9";
        public const string EnergyGrp__em24_av0 = "EnergyGrp__em24_av0";
        public const string EnergyGrp__em24_av5 = "EnergyGrp__em24_av5";
        public const string EnergyGrp__em24_av5_pf = "EnergyGrp__em24_av5_pf";
        public const string EnergyGrp__em24_av6 = "EnergyGrp__em24_av6";
        public const string EnergyGrp__em24_av9_av2 = "EnergyGrp__em24_av9_av2";
        public const string EnergyGrp__em24_av9_av2_pf = "EnergyGrp__em24_av9_av2_pf";
        public const string EnergyGrp__em26_av5 = "EnergyGrp__em26_av5";
        public const string EnergyGrp__em26_av5_pf = "EnergyGrp__em26_av5_pf";
        public const string EnergyGrp__em26_av6 = "EnergyGrp__em26_av6";
        public const string EnergyGrp__em26_av6_pf = "EnergyGrp__em26_av6_pf";
        public const string EnergyGrp__em33 = "EnergyGrp__em33";
        /// <summary>
        /// Identifiers in this block often differ only in their last one or two characters, for
        /// example ...PFAD and ...PFAP. Code choosing between them must compare whole strings; a
        /// truncated or prefix match picks the wrong entry.
        /// </summary>
        public const string EM2172DAV53XOSPFAD = "EM2172DAV53XOSPFAD";
        public const string EM2172DAV53XOSPFAP = "EM2172DAV53XOSPFAP";
        public const string EM2172DAV53XOSPFBD = "EM2172DAV53XOSPFBD";
        public const string EM2172DAV53XOSPFBP = "EM2172DAV53XOSPFBP";
        public const string EM2172DAV53XOSX = "EM2172DAV53XOSX";
        public const string EM2172DAV63XOSPFAD = "EM2172DAV63XOSPFAD";
        public const string EM2172DAV63XOSPFAP = "EM2172DAV63XOSPFAP";
        public const string EM2172DAV63XOSPFBD = "EM2172DAV63XOSPFBD";
        public const string EM2172DAV63XOSPFBP = "EM2172DAV63XOSPFBP";
        public const string EM2172DAV63XOSX = "EM2172DAV63XOSX";
        public const string EM2172RVV23XOSX = "EM2172RVV23XOSX";
        public const string EM2172RVV33XOSX = "EM2172RVV33XOSX";
        public const string EM2172RVV53XOSX = "EM2172RVV53XOSX";
        public const string EM23DINAV23XS1PFA = "EM23DINAV23XS1PFA";
        public const string EM23DINAV23XS1PFB = "EM23DINAV23XS1PFB";
        public const string EM23DINAV23XS1X = "EM23DINAV23XS1X";
        public const string EM23DINAV93XS1PFA = "EM23DINAV93XS1PFA";
        public const string EM23DINAV93XS1PFB = "EM23DINAV93XS1PFB";
        public const string EM23DINAV93XS1X = "EM23DINAV93XS1X";
        public const string EM24DINAV23XISPFA = "EM24DINAV23XISPFA";
        public const string EM24DINAV23XISPFB = "EM24DINAV23XISPFB";
        public const string EM24DINAV23XISX = "EM24DINAV23XISX";
        public const string EM24DINAV53DISPFA = "EM24DINAV53DISPFA";
        public const string EM24DINAV53DISPFB = "EM24DINAV53DISPFB";
        public const string EM24DINAV53DISX = "EM24DINAV53DISX";
        public const string EM24DINAV53LISX = "EM24DINAV53LISX";
        public const string EM24DINAV63DISX = "EM24DINAV63DISX";
        public const string EM24DINAV63LISX = "EM24DINAV63LISX";
        public const string EM24DINAV93XISPFA = "EM24DINAV93XISPFA";
        public const string EM24DINAV93XISPFB = "EM24DINAV93XISPFB";
        public const string EM24DINAV93XISX = "EM24DINAV93XISX";
        public const string EM2696AV53HI3S1PFA = "EM2696AV53HI3S1PFA";
        public const string EM2696AV53HI3S1PFB = "EM2696AV53HI3S1PFB";
        public const string EM2696AV53HI3S1XX = "EM2696AV53HI3S1XX";
        public const string EM2696AV53HO1S1PFA = "EM2696AV53HO1S1PFA";
        public const string EM2696AV53HO1S1PFB = "EM2696AV53HO1S1PFB";
        public const string EM2696AV53HO1S1XX = "EM2696AV53HO1S1XX";
        public const string EM2696AV53HO3S1PFA = "EM2696AV53HO3S1PFA";
        public const string EM2696AV53HO3S1PFB = "EM2696AV53HO3S1PFB";
        public const string EM2696AV53HO3S1XX = "EM2696AV53HO3S1XX";
        public const string EM2696AV53HR2S1PFA = "EM2696AV53HR2S1PFA";
        public const string EM2696AV53HR2S1PFB = "EM2696AV53HR2S1PFB";
        public const string EM2696AV53HR2S1XX = "EM2696AV53HR2S1XX";
        public const string EM2696AV63HI3S1PFA = "EM2696AV63HI3S1PFA";
        public const string EM2696AV63HI3S1PFB = "EM2696AV63HI3S1PFB";
        public const string EM2696AV63HI3S1XX = "EM2696AV63HI3S1XX";
        public const string EM2696AV63HO1S1PFA = "EM2696AV63HO1S1PFA";
        public const string EM2696AV63HO1S1PFB = "EM2696AV63HO1S1PFB";
        public const string EM2696AV63HO1S1XX = "EM2696AV63HO1S1XX";
        public const string EM2696AV63HO3S1PFA = "EM2696AV63HO3S1PFA";
        public const string EM2696AV63HO3S1PFB = "EM2696AV63HO3S1PFB";
        public const string EM2696AV63HO3S1XX = "EM2696AV63HO3S1XX";
        public const string EM2696AV63HR2S1PFA = "EM2696AV63HR2S1PFA";
        public const string EM2696AV63HR2S1PFB = "EM2696AV63HR2S1PFB";
        public const string EM2696AV63HR2S1XX = "EM2696AV63HR2S1XX";
        public const string EM33DINAV33XXSPF = "EM33DINAV33XXSPF";
        public const string EM33DINAV33XXSX = "EM33DINAV33XXSX";
        public const string SHOWEAGPS = "SHOWEAGPS";
        public const string FN__BAS_MODBUS001 = "FN__BAS_MODBUS001";
        public const string FN__BACNET001 = "FN__BACNET001";
        public const string EM2172VMV53XOSX = "EM2172VMV53XOSX";
        public const string EM2172VMV63XOSX = "EM2172VMV63XOSX";
        public const string SHG503WLS6 = "SHG503WLS6";
        public const string SHG503BLS6 = "SHG503BLS6";
        public const string SHG060WLS4 = "SHG060WLS4";
        public const string SHG060BLS4 = "SHG060BLS4";
        public const string SHG503WSLD = "SHG503WSLD";
        public const string SHG503BSLD = "SHG503BSLD";
        public const string SHG060WSLD = "SHG060WSLD";
        public const string SHG060BSLD = "SHG060BSLD";
        public const string SHG060BSLT = "SHG060BSLT";
        public const string SHG060WSLT = "SHG060WSLT";
        public const string SHG503BSLT = "SHG503BSLT";
        public const string SHG503WSLT = "SHG503WSLT";
        public const string SB2DALI230 = "SB2DALI230";
        public const string SB2DALIT8230 = "SB2DALIT8230";
        public const string WM30 = "WM30";
        public const string WM40 = "WM40";
        public const string VMUEAV00XXXX = "VMUEAV00XXXX";
        public const string VMUEAV10XXXX = "VMUEAV10XXXX";
        public const string FN__MathAnalogue001 = "FN__MathAnalogue001";
        public const string SHDWWISEN = "SHDWWISEN";
        public const string SHDWWISENIN1 = "SHDWWISENIN1";
        public const string SHPINCNT4 = "SHPINCNT4";
        public const string SHPINCNTS04 = "SHPINCNTS04";
        public const string FN__AnaloguePid001 = "FN__AnaloguePid001";
        public const string CHILLER = "CHILLER";
        public const string ROOFTOP = "ROOFTOP";
        public const string ZEPHIR = "ZEPHIR";
        public const string EM270xA = "EM270xA";
        public const string EM270xB = "EM270xB";
        public const string EM270xS = "EM270xS";
        public const string EM111DINAV71XS1PFB = "EM111DINAV71XS1PFB";
        public const string EM111DINAV71XS1X = "EM111DINAV71XS1X";
        public const string EM112DINAV01XS1PFB = "EM112DINAV01XS1PFB";
        public const string EM112DINAV01XS1X = "EM112DINAV01XS1X";
        public const string EM112DINAV11XS1PFB = "EM112DINAV11XS1PFB";
        public const string EM112DINAV11XS1X = "EM112DINAV11XS1X";
        public const string EM111DINAV81XS1X = "EM111DINAV81XS1X";
        public const string EM111DINAV81XS1PFB = "EM111DINAV81XS1PFB";
        public const string EM110DINAV81XS1PFB = "EM110DINAV81XS1PFB";
        public const string EM110DINAV81XS1X = "EM110DINAV81XS1X";
        public const string EM330DINAV53HS1PFA = "EM330DINAV53HS1PFA";
        public const string EM330DINAV53HS1PFB = "EM330DINAV53HS1PFB";
        public const string EM330DINAV53HS1X = "EM330DINAV53HS1X";
        public const string EM330DINAV53LS1PFA = "EM330DINAV53LS1PFA";
        public const string EM330DINAV53LS1PFB = "EM330DINAV53LS1PFB";
        public const string EM330DINAV53LS1X = "EM330DINAV53LS1X";
        public const string EM330DINAV63HS1PFA = "EM330DINAV63HS1PFA";
        public const string EM330DINAV63HS1PFB = "EM330DINAV63HS1PFB";
        public const string EM330DINAV63HS1X = "EM330DINAV63HS1X";
        public const string EM330DINAV63LS1PFA = "EM330DINAV63LS1PFA";
        public const string EM330DINAV63LS1PFB = "EM330DINAV63LS1PFB";
        public const string EM330DINAV63LS1X = "EM330DINAV63LS1X";
        public const string EM340DINAV23XS1X = "EM340DINAV23XS1X";
        public const string EM340DINAV23XS1PFA = "EM340DINAV23XS1PFA";
        public const string EM340DINAV23XS1PFB = "EM340DINAV23XS1PFB";
        /// <summary>
        /// EM210_3P is a prefix of EM210_3PN and EM210_3P1 declared just after it. A
        /// StartsWith("EM210_3P") test therefore matches all three, while an exact comparison
        /// matches only this one.
        /// </summary>
        public const string EM210_1P = "EM210_1P";
        public const string EM210_2P = "EM210_2P";
        public const string EM210_3P = "EM210_3P";
        public const string EM210_3PN = "EM210_3PN";
        public const string EM210_3P1 = "EM210_3P1";
        public const string FN__ModbusOutputBridge001 = "FN__ModbusOutputBridge001";
        public const string FN__ModbusTcpOutputBridge001 = "FN__ModbusTcpOutputBridge001";
        public const string FN__AnalogueOutput001 = "FN__AnalogueOutput001";
        public const string FN__TwinAnalogueOutput001 = "FN__TwinAnalogueOutput001";
        public const string FN__TwinDigitalOutput001 = "FN__TwinDigitalOutput001";
        public const string FN__TwinDigitalOutputGroup001 = "FN__TwinDigitalOutputGroup001";
        public const string FN__TwinAnalogueOutputGroup001 = "FN__TwinAnalogueOutputGroup001";
        public const string FN__StressLightFunction001 = "FN__StressLightFunction001";
        public const string FN__HourCounting001 = "FN__HourCounting001";
        public const string FN__RemoteModbusVariable001 = "FN__RemoteModbusVariable001";
        public const string SH2EM16A230 = "SH2EM16A230";
        public const string SB2REP230 = "SB2REP230";
        public const string SH2DUG24 = "SH2DUG24";
        /// <summary>
        /// This unsuffixed constant is separate from B4X_LS4_U declared earlier, and both appear in
        /// PartNumbers as two entries. B4X_LS4 is a prefix of B4X_LS4_U, so only an exact
        /// comparison keeps them apart; the same holds for the other unsuffixed and _U pairs in
        /// this block.
        /// </summary>
        public const string B4X_LS4 = "B4X_LS4";
        public const string B5X_LS4 = "B5X_LS4";
        public const string BEW_LS1 = "BEW_LS1";
        public const string BEW_LS2 = "BEW_LS2";
        public const string BEW_LS3 = "BEW_LS3";
        public const string B4X_PIR90 = "B4X_PIR90";
        public const string BSF_WAT = "BSF_WAT";
        public const string BDA_RE13A = "BDA_RE13A";
        public const string BDD_INCON4 = "BDD_INCON4";
        public const string BDB_INCON4 = "BDB_INCON4";
        public const string BDB_INCON8 = "BDB_INCON8";
        public const string BDB_IOCP8 = "BDB_IOCP8";
        public const string BDB_IOCP8A = "BDB_IOCP8A";
        public const string BDA_INVOL = "BDA_INVOL";
        public const string BEW_LS4 = "BEW_LS4";
        public const string BFW_LS4 = "BFW_LS4";
        public const string BOW_LS4 = "BOW_LS4";
        public const string BDB_INCON4A = "BDB_INCON4A";
        public const string B5X_PIR90 = "B5X_PIR90";
        public const string BSB_PIR90 = "BSB_PIR90";
        public const string BSD_PIR90 = "BSD_PIR90";
        public const string BSD_PIR90A = "BSD_PIR90A";
        public const string BSP_PIR90 = "BSP_PIR90";
        public const string BSP_PIR90A = "BSP_PIR90A";
        public const string BSN_ANE = "BSN_ANE";
        public const string BACC_KEYPAD_DC = "BACC_KEYPAD_DC";
        public const string BSG_SMO = "BSG_SMO";
        public const string BSG_SMOA = "BSG_SMOA";
        public const string BSQ_PIR360 = "BSQ_PIR360";
        public const string BFW_PIR90 = "BFW_PIR90";
        public const string BOW_PIR90 = "BOW_PIR90";
        public const string BOW_PIR90A = "BOW_PIR90A";
        public const string BEL_PIR90 = "BEL_PIR90";
        public const string BSK_MAG = "BSK_MAG";
        public const string BSA_IND = "BSA_IND";
        public const string BSA_INDA = "BSA_INDA";
        public const string BSE_MAG = "BSE_MAG";
        public const string BSE_MAGA = "BSE_MAGA";
        public const string BDE_RE13A = "BDE_RE13A";
        public const string BFW_HUM = "BFW_HUM";
        public const string B4X_TEMDIS = "B4X_TEMDIS";
        public const string SHA4XLS2TEMDIS = "SHA4XLS2TEMDIS";
        public const string SHE5XLS2TEMDIS = "SHE5XLS2TEMDIS";
        public const string SHA4XLS2TEMDISU = "SHA4XLS2TEMDISU";
        public const string SHE5XLS2TEMDISU = "SHE5XLS2TEMDISU";
        public const string BOW_HUM = "BOW_HUM";
        public const string BSH_LUX_A = "BSH_LUX_A";
        public const string BSH_LUX_B = "BSH_LUX_B";
        public const string G43111120 = "G43111120";
        public const string BFW_TEMANA = "BFW_TEMANA";
        public const string BOW_TEMANA = "BOW_TEMANA";
        public const string BEL_TEMANA = "BEL_TEMANA";
        public const string BSI_TEMANA = "BSI_TEMANA";
        public const string BDA_SSTRI1 = "BDA_SSTRI1";
        public const string BSM_CAPSTD1 = "BSM_CAPSTD1";
        public const string SHRE16A4230 = "SHRE16A4230";
        public const string BH4_RE16A8_230 = "BH4_RE16A8_230";
        public const string B5X_TEMDIS = "B5X_TEMDIS";
        public const string BH4_SSTRI8_230 = "BH4_SSTRI8_230";
        public const string BH4_RO5A2_230 = "BH4_RO5A2_230";
        public const string BH4_RE16A4_230 = "BH4_RE16A4_230";
        public const string BH4_RO5ADC2_230 = "BH4_RO5ADC2_230";
        public const string BH2_SEP_230 = "BH2_SEP_230";
        public const string BFW_TEMTHE = "BFW_TEMTHE";
        public const string BOW_TEMTHE = "BOW_TEMTHE";
        public const string BEW_TEMDIS = "BEW_TEMDIS";
        public const string BFW_TEMDIS = "BFW_TEMDIS";
        public const string BOW_TEMDIS = "BOW_TEMDIS";
        public const string G42484134 = "G42484134";
        public const string SH2D500W230 = "SH2D500W230";
        public const string FN__LGT014 = "FN__LGT014";
        public const string BH4_D230W2_230 = "BH4_D230W2_230";
        public const string BH4_D500W_230 = "BH4_D500W_230";
        public const string BH6_D500W2_230 = "BH6_D500W2_230";
        public const string FN__Rollerblind010 = "FN__Rollerblind010";
        public const string FN__DigitalThermostat010 = "FN__DigitalThermostat010";
        public const string FN__WindowControl010 = "FN__WindowControl010";
        public const string FN__TemperatureRegulation010 = "FN__TemperatureRegulation010";
        public const string SHJWRE10AE230 = "SHJWRE10AE230";
        public const string SHJWRE10AE115 = "SHJWRE10AE115";
        public const string SHJWRE10AEBLS230 = "SHJWRE10AEBLS230";
        public const string SHJWRE10AEWLS230 = "SHJWRE10AEWLS230";
        public const string SHJWEM16A230 = "SHJWEM16A230";
        public const string SHJWEM16A115 = "SHJWEM16A115";
        public const string SHJWD200WE230 = "SHJWD200WE230";
        public const string SHJWD200WE115 = "SHJWD200WE115";
        public const string SHJWD200WEBLS230 = "SHJWD200WEBLS230";
        public const string SHJWD200WEWLS230 = "SHJWD200WEWLS230";
        public const string SBP2WREP230 = "SBP2WREP230";
        public const string G34396470230 = "G34396470230";
        /// <summary>
        /// Unlike VMODULE_LORA_01, this constant's value keeps the underscores of its identifier.
        /// Its PartNumbers entry and its value are the same string.
        /// </summary>
        public const string VMODULE_MODBUS_01 = "VMODULE_MODBUS_01";
        public const string SBB4I2O230 = "SBB4I2O230";
        public const string SBB4I2O230T = "SBB4I2O230T";
        public const string SBB4I2O230T6 = "SBB4I2O230T6";
        public const string SBB4I2O24 = "SBB4I2O24";
        public const string SBB4I2O24T = "SBB4I2O24T";
        public const string SBB4I2O24T6 = "SBB4I2O24T6";
        public const string SBB4I2O230T6TB = "SBB4I2O230T6TB";
        public const string SBB4I2O24T6TB = "SBB4I2O24T6TB";
        public const string SBPSUSL45 = "SBPSUSL45";
        public const string SBPSUSL = "SBPSUSL";
        public const string SBPSUSL30 = "SBPSUSL30";
        public const string SBPSUSL15 = "SBPSUSL15";
        public const string SBPSUSCNT = "SBPSUSCNT";
        public const string SBPILED = "SBPILED";
        public const string SBP2DI48524 = "SBP2DI48524";
        public const string SBP2DIW48524 = "SBP2DIW48524";
        public const string FN__Dpo001 = "FN__Dpo001";
        public const string FN__Mzc001 = "FN__Mzc001";
        /// <summary>
        /// Third case where value and identifier differ. The value is "FN__FnIndicator001", while
        /// the identifier, and so the PartNumbers entry, is "FN__Indicator001".
        /// </summary>
        public const string FN__Indicator001 = "FN__FnIndicator001";
        public const string FN__FastDisplay001 = "FN__FastDisplay001";
        public const string SHE5XWLS4WFT = "SHE5XWLS4WFT";
        public const string SHE5XWLS4BFT = "SHE5XWLS4BFT";
        public const string SHE5XWLS4WF = "SHE5XWLS4WF";
        public const string SHE5XWLS4BF = "SHE5XWLS4BF";
        public const string SBPSMWBAT = "SBPSMWBAT";
        public const string FN__BusDiagnostic = "FN__BusDiagnostic";
        public const string FN__AstronomicalClock = "FN__AstronomicalClock";
        public const string FN__Switch = "FN__Switch";
        public const string FN__Program = "FN__Program";
        public const string SHJWINS04115 = "SHJWINS04115";
        public const string SHJWINS04230 = "SHJWINS04230";
        /// <summary>
        /// SBB4I is a prefix of SBB4I2O230, SBB4I2O24 and the other SBB4I2O constants. A prefix
        /// test on "SBB4I" matches all of them, while SBB2I on the next line matches none of them.
        /// </summary>
        public const string SBB4I = "SBB4I";
        public const string SBB2I = "SBB2I";
        public const string SBB4I2O230B = "SBB4I2O230B";
        /// <summary>
        /// GetPartNumbers picks up fields added after this line without any further change, as long
        /// as they are public and static. That covers any public static field, not only string
        /// constants, so a new public static readonly field of any type would also have its name
        /// added to the list.
        /// </summary>
        public const string SBB4I2O24B = "SBB4I2O24B";

        /// <summary>
        /// Set by a static field initializer, so the list is built once, during type
        /// initialization. The class has no static constructor, so the runtime may run this before
        /// the first access rather than exactly at it. Reflection does not promise to return fields
        /// in declaration order, so callers should not rely on the position of an entry in this
        /// list.
        /// </summary>
        public static IList<string> PartNumbers = GetPartNumbers();

        /// <summary>
        /// Builds the list by reflecting over this class instead of from a hand-kept array, so it
        /// follows the declared constants with no second place to edit. It returns a new List on
        /// every call, but the only caller is the PartNumbers initializer above.
        /// </summary>
        private static List<string> GetPartNumbers()
        {
            // Starts empty. If every field were filtered out, the method would return this empty
            // list, not null.
            var result = new List<string>();
            // Static | Public selects the public static fields of this type, and const fields
            // count as static fields, so every constant above is returned. The Where clause uses
            // string.Equals, an ordinal, case-sensitive test, so only the field named exactly NONE
            // is dropped; a field named "none" would stay. The query is lazy and runs when the
            // foreach below starts enumerating.
            var fields = typeof(PartNumbersString).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                    .Where(f => !f.Name.Equals(PartNumbersString.NONE));
            // Reflection and the filter run together during this loop. Each remaining field adds
            // one entry, and field names within a type are unique, so the list never holds the
            // same name twice.
            foreach (var field in fields)
            {
                // Adds the field's identifier, not its constant value. For most constants the two
                // are the same text, but for VMODULE_LORA_01 this adds "VMODULE_LORA_01", not
                // "VMODULELORA".
                result.Add(field.Name);
            }
            // Returns the concrete List<string>, which the initializer stores in the IList<string>
            // field. Callers therefore work with this same instance through the list interface.
            return result;
        }
    }
}
