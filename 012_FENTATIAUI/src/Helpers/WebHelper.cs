/*
 * Maps a help-topic key string to a web help link and opens it. OpenHelper is the only entry
 * point: it drops null or empty keys, runs the key through one exact-match switch that picks a
 * target from the FENTATIA.WebHelp.Links classes, wraps that target in a new WebHelpLink, and then
 * calls OpenLink on it. The keys cover the main window, the module manager, Fx-prefixed functions
 * and a long run of device type names, and many variant keys share one target. A key that no case
 * matches opens nothing, and the class keeps no state between calls.
 */
using FENTATIA.WebHelp;
using FENTATIA.WebHelp.Interfaces;
using FENTATIA.WebHelp.Links;

namespace FENTATIA.UI.Helpers;

using Modules = FENTATIA.WebHelp.Links.Modules;

/// <summary>
/// Stateless and static, so callers use WebHelper.OpenHelper directly and no instance has to be
/// created or shared; each call builds its own link object and lets it go once OpenLink returns.
/// </summary>
public static class WebHelper
{
    /// <summary>
    /// pn is the topic key that selects the help page. Matching is an exact string compare against
    /// the case labels, so callers must pass the key exactly as written there, including its case,
    /// underscores, dots, spaces and parentheses. The method returns nothing and does not say
    /// whether a page was found.
    /// </summary>
    public static void OpenHelper(string pn)
    {
        // Null or empty keys leave before the switch. A key of only spaces is neither, so it
        // passes this guard, matches no case and ends with link still null, which means nothing
        // opens.
        if (string.IsNullOrEmpty(pn))
        {
            return;
        }

        // The initial null is needed because the switch has no default branch and C# requires link
        // to be definitely assigned before it is read at the end. It is also the value that marks
        // "no match" for the null-conditional call after the switch.
        IWebHelpLink link = null;

        // A switch on a string compares ordinally and is case-sensitive, so "main" does not match
        // "Main". The order of the cases has no effect. C# rejects two case labels with the same
        // constant, so a key that is already listed cannot be added a second time. To support a
        // new key, add one case that assigns link and breaks.
        switch (pn)
        {
            // Window and manager topics point at named members such as MainWindow.Link and
            // ModuleManager.Home, not at an Intro page the way the function cases do.
            case "Main": link = new WebHelpLink(FENTATIA.WebHelp.Links.Windows.MainWindow.Link); break;
            case "ModuleManager": link = new WebHelpLink(FENTATIA.WebHelp.Links.ModuleManager.Home); break;

            case "ImportExcel": link = new WebHelpLink(FENTATIA.WebHelp.Links.ModuleManager.ImportExcel); break;

            // Fx-prefixed keys each open the Intro member of the matching class under
            // Links.Functions. Most keys are "Fx" plus the class name, for example "FxTimerDelay"
            // goes to Functions.TimerDelay.Intro.
            case "FxTimerDelay": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.TimerDelay.Intro); break;
            case "FxTimerInterval": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.TimerInterval.Intro); break;
            case "FxTimerRecycle": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.TimerRecycle.Intro); break;
            case "FxSwitch": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Switch.Intro); break;

            case "FxAlarm": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Alarm.Intro); break;

            case "FxCounter": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Counter.Intro); break;
            // The key and the class name differ here: "FxHourCounter" opens
            // Functions.HourCounting.Intro. Search by the member used in the case, not by the key
            // text.
            case "FxHourCounter": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.HourCounting.Intro); break;
            case "FxComparator": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Comparator.Intro); break;

            case "FxAstronomicalClock": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.AstronomicalClock.Intro); break;

            case "FxSiren": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Siren.Intro); break;

            // The zone key and the main key go to two separate classes, IntruderZone and
            // IntruderMain, so each has its own Intro target.
            case "FxIntruderZone": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.IntruderZone.Intro); break;
            case "FxIntruderMain": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.IntruderMain.Intro); break;

            case "FxSequence": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Sequence.Intro); break;

            // TemperatureZone, CarHeating and TemperatureSystem are separate Functions classes, so
            // each of these keys opens its own page.
            case "FxTemperatureZone": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.TemperatureZone.Intro); break;

            case "FxCarHeating": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.CarHeating.Intro); break;
            case "FxTemperatureSystem": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.TemperatureSystem.Intro); break;

            case "FxSmsMail": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.SmsMail.Intro); break;

            case "FxMultigate": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Multigate.Intro); break;

            case "FxCalendar": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Calendar.Intro); break;

            // The class is itself named FxMath, so the key and the member path both carry the Fx
            // prefix: Functions.FxMath.Intro.
            case "FxMath": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.FxMath.Intro); break;

            case "FxSmartCalendar": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.SmartCalendar.Intro); break;

            case "FxAnalogOutput10V": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.AnalogOutput10V.Intro); break;

            case "FxMotor": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Motor.Intro); break;

            case "FxSmartLight": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.SmartLight.Intro); break;

            // All three DctOutput keys, analog, digital and multistate, fall onto the single
            // Functions.DctOutput.Intro target, so their pages are the same.
            case "FxDctOutputAnalog": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.DctOutput.Intro); break;
            case "FxDctOutputDigital": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.DctOutput.Intro); break;
            case "FxDctOutputMultistate": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.DctOutput.Intro); break;

            // In the device cases a key and its "_U" twin usually resolve to the same Modules
            // member. Here both "B4X_LS4" and "B4X_LS4_U" produce Modules.B4XLS4U.
            case "B4X_LS4": link = new WebHelpLink(Modules.B4XLS4U); break;
            case "B4X_LS4_U": link = new WebHelpLink(Modules.B4XLS4U); break;

            case "B4X_PIR90": link = new WebHelpLink(Modules.B4XPIR90U); break;
            case "B4X_PIR90_U": link = new WebHelpLink(Modules.B4XPIR90U); break;

            // Several device keys resolve to Modules.WorkInProgress instead of a member of their
            // own. They still build a link and call OpenLink, so they differ from an unknown key,
            // which opens nothing.
            case "B4X_TEMDIS": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "B5X_LS4": link = new WebHelpLink(Modules.B5XLS4U); break;
            case "B5X_LS4_U": link = new WebHelpLink(Modules.B5XLS4U); break;

            case "B5X_PIR90": link = new WebHelpLink(Modules.B5XPIR90U); break;
            case "B5X_PIR90_U": link = new WebHelpLink(Modules.B5XPIR90U); break;

            case "B5X_TEMDIS": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BACC_KEYPAD_DC": link = new WebHelpLink(Modules.BACCKEYPADDCU); break;
            case "BACC_KEYPAD_DC_U": link = new WebHelpLink(Modules.BACCKEYPADDCU); break;

            case "BDA_INVOL": link = new WebHelpLink(Modules.BDAINVOLU); break;
            case "BDA_INVOL_U": link = new WebHelpLink(Modules.BDAINVOLU); break;

            // Unlike most pairs in this switch, these two keys point at two different members,
            // BDARE13A and BDARE13AU. Changing one of them does not affect the other.
            case "BDA_RE13A": link = new WebHelpLink(Modules.BDARE13A); break;
            case "BDA_RE13A_U": link = new WebHelpLink(Modules.BDARE13AU); break;

            case "BDA_SSTRI1": link = new WebHelpLink(Modules.BDASSTRI1); break;

            // Five BDB_INCON keys covering the 4, 4A and 8 forms with and without "_U" all share
            // Modules.BDBINCONxU. The "x" in a member name marks a target that several key
            // variants use.
            case "BDB_INCON4": link = new WebHelpLink(Modules.BDBINCONxU); break;
            case "BDB_INCON4_U": link = new WebHelpLink(Modules.BDBINCONxU); break;

            case "BDB_INCON4A": link = new WebHelpLink(Modules.BDBINCONxU); break;

            case "BDB_INCON8": link = new WebHelpLink(Modules.BDBINCONxU); break;
            case "BDB_INCON8_U": link = new WebHelpLink(Modules.BDBINCONxU); break;

            // The IOCP8 and IOCP8A keys, with or without "_U", all resolve to Modules.BDBIOCP8xU.
            case "BDB_IOCP8": link = new WebHelpLink(Modules.BDBIOCP8xU); break;
            case "BDB_IOCP8_U": link = new WebHelpLink(Modules.BDBIOCP8xU); break;

            case "BDB_IOCP8A": link = new WebHelpLink(Modules.BDBIOCP8xU); break;
            case "BDB_IOCP8A_U": link = new WebHelpLink(Modules.BDBIOCP8xU); break;

            case "BDD_INCON4": link = new WebHelpLink(Modules.BDDINCON4U); break;
            case "BDD_INCON4_U": link = new WebHelpLink(Modules.BDDINCON4U); break;

            case "BDE_RE13A": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BEL_PIR90": link = new WebHelpLink(Modules.BELPIR90); break;

            case "BEL_TEMANA": link = new WebHelpLink(Modules.BELTEMANA); break;

            // Eight BEW_LS keys, LS1 to LS4 each with and without "_U", share Modules.BEWLSxU. For
            // example, pn = "BEW_LS3_U" matches this block, link becomes new
            // WebHelpLink(Modules.BEWLSxU), and that link is opened.
            case "BEW_LS1": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS1_U": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS2": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS2_U": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS3": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS3_U": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS4": link = new WebHelpLink(Modules.BEWLSxU); break;
            case "BEW_LS4_U": link = new WebHelpLink(Modules.BEWLSxU); break;

            case "BEW_TEMDIS": link = new WebHelpLink(Modules.BEWTEMDIS); break;

            // The BFW keys in this block all resolve to Modules.WorkInProgress, as do the BOW keys
            // further down.
            case "BFW_HUM": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BFW_LS4": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BFW_PIR90": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BFW_TEMANA": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BFW_TEMDIS": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BFW_TEMTHE": link = new WebHelpLink(Modules.WorkInProgress); break;

            // The BH-prefixed keys mostly map one to one onto a Modules member of the same letters
            // with the underscores removed, for example "BH4_RE16A8_230" gives
            // Modules.BH4RE16A8230.
            case "BH2_SEP_230": link = new WebHelpLink(Modules.BH2SEP230); break;

            case "BH4_D230W2_230": link = new WebHelpLink(Modules.BH4D230W2230); break;

            case "BH4_D500W_230": link = new WebHelpLink(Modules.BH4D500W230); break;

            case "BH4_RE16A4_230": link = new WebHelpLink(Modules.BH4RE16A4230); break;

            case "BH4_RE16A8_230": link = new WebHelpLink(Modules.BH4RE16A8230); break;

            case "BH4_RO5A2_230": link = new WebHelpLink(Modules.BH4RO5A2230); break;

            case "BH4_RO5ADC2_230": link = new WebHelpLink(Modules.BH4RO5ADC2230); break;

            case "BH4_SSTRI8_230": link = new WebHelpLink(Modules.BH4SSTRI8230); break;

            case "BH6_D500W2_230": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BH8_RE20A4_230": link = new WebHelpLink(Modules.BH8RE20A4230); break;

            case "BOW_HUM": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BOW_LS4": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BOW_PIR90": link = new WebHelpLink(Modules.WorkInProgress); break;
            case "BOW_PIR90A": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BOW_TEMANA": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BOW_TEMDIS": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BOW_TEMTHE": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BPC_INCON2": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BPC_INCON2A": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BSA_IND": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "BSA_INDA": link = new WebHelpLink(Modules.WorkInProgress); break;

            // Plain, "_U" and "A" suffixed variants of a sensor key often share one target. The
            // BSB, BSD, BSE and BSF pairs below follow that pattern.
            case "BSB_PIR90": link = new WebHelpLink(Modules.BSBPIR90U); break;
            case "BSB_PIR90_U": link = new WebHelpLink(Modules.BSBPIR90U); break;

            case "BSD_PIR90": link = new WebHelpLink(Modules.BSDPIR90U); break;
            case "BSD_PIR90_U": link = new WebHelpLink(Modules.BSDPIR90U); break;
            case "BSD_PIR90A": link = new WebHelpLink(Modules.BSDPIR90U); break;

            case "BSE_MAG": link = new WebHelpLink(Modules.BSEMAG); break;
            case "BSE_MAGA": link = new WebHelpLink(Modules.BSEMAG); break;

            case "BSF_WAT": link = new WebHelpLink(Modules.BSFWATU); break;
            case "BSF_WAT_U": link = new WebHelpLink(Modules.BSFWATU); break;

            // Four smoke-sensor keys covering the plain and A forms with and without "_U" all go
            // to Modules.BSGSMOxU.
            case "BSG_SMO": link = new WebHelpLink(Modules.BSGSMOxU); break;
            case "BSG_SMO_U": link = new WebHelpLink(Modules.BSGSMOxU); break;
            case "BSG_SMOA": link = new WebHelpLink(Modules.BSGSMOxU); break;
            case "BSG_SMOA_U": link = new WebHelpLink(Modules.BSGSMOxU); break;

            // The A, B and U lux keys all open Modules.BSHLUXU.
            case "BSH_LUX_A": link = new WebHelpLink(Modules.BSHLUXU); break;
            case "BSH_LUX_B": link = new WebHelpLink(Modules.BSHLUXU); break;
            case "BSH_LUX_U": link = new WebHelpLink(Modules.BSHLUXU); break;

            // "BSI_TEMANB_U" shares the TEMANA target Modules.BSITEMANAU with the two TEMANA keys.
            case "BSI_TEMANA": link = new WebHelpLink(Modules.BSITEMANAU); break;
            case "BSI_TEMANA_U": link = new WebHelpLink(Modules.BSITEMANAU); break;
            case "BSI_TEMANB_U": link = new WebHelpLink(Modules.BSITEMANAU); break;

            case "BSK_MAG": link = new WebHelpLink(Modules.BSKMAG); break;

            case "BSM_CAPSTD1": link = new WebHelpLink(Modules.BSMCAPSTD1); break;

            case "BSN_ANE": link = new WebHelpLink(Modules.BSNANE); break;
            case "BSN_ANE_U": link = new WebHelpLink(Modules.BSNANE); break;

            // "BSP_PIR90x_U" is a literal key with a lowercase x, so only that exact spelling
            // matches; it and the PIR90 and PIR90A keys all go to Modules.BSPPIR90xU.
            case "BSP_PIR90": link = new WebHelpLink(Modules.BSPPIR90xU); break;
            case "BSP_PIR90A": link = new WebHelpLink(Modules.BSPPIR90xU); break;
            case "BSP_PIR90x_U": link = new WebHelpLink(Modules.BSPPIR90xU); break;

            case "BSQ_PIR360": link = new WebHelpLink(Modules.WorkInProgress); break;

            // A member name does not always echo its key. "DALIT8" opens Modules.SB2DALIT8230, the
            // same target as the fuller key "SB2DALIT8230" below it, and "G34396470230" opens
            // Modules.G34396470.
            case "DALIT8": link = new WebHelpLink(Modules.SB2DALIT8230); break;

            case "G34396470230": link = new WebHelpLink(Modules.G34396470); break;

            case "G42484134": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "G43111120": link = new WebHelpLink(Modules.G43111120); break;

            // This device key opens a page under Links.Functions (Dali2.Intro) instead of a
            // Modules member, so edits to it belong in the Functions links.
            case "DLIMCG024": link = new WebHelpLink(FENTATIA.WebHelp.Links.Functions.Dali2.Intro); break;

            case "SB2DALI230": link = new WebHelpLink(Modules.SB2DALI230); break;
            case "SB2DALIT8230": link = new WebHelpLink(Modules.SB2DALIT8230); break;
            case "SB2REP230": link = new WebHelpLink(Modules.SB2REP230); break;

            // The 230 family, with its B, T, T6 and T6TB variants, collapses onto
            // Modules.SBB4I2O230, and the matching 24 family below collapses onto
            // Modules.SBB4I2O24.
            case "SBB4I2O230": link = new WebHelpLink(Modules.SBB4I2O230); break;
            case "SBB4I2O230B": link = new WebHelpLink(Modules.SBB4I2O230); break;

            case "SBB4I2O230T": link = new WebHelpLink(Modules.SBB4I2O230); break;

            case "SBB4I2O230T6": link = new WebHelpLink(Modules.SBB4I2O230); break;

            case "SBB4I2O230T6TB": link = new WebHelpLink(Modules.SBB4I2O230); break;

            case "SBB4I2O24": link = new WebHelpLink(Modules.SBB4I2O24); break;
            case "SBB4I2O24B": link = new WebHelpLink(Modules.SBB4I2O24); break;

            case "SBB4I2O24T": link = new WebHelpLink(Modules.SBB4I2O24); break;

            case "SBB4I2O24T6": link = new WebHelpLink(Modules.SBB4I2O24); break;

            case "SBB4I2O24T6TB": link = new WebHelpLink(Modules.SBB4I2O24); break;

            case "SBP2CPY24": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SBP2DI48524": link = new WebHelpLink(Modules.SBP2DI48524); break;

            case "SBP2MCG324": link = new WebHelpLink(Modules.SBP2MCG324); break;

            case "SBP2WEB24": link = new WebHelpLink(Modules.SBP2WEB24); break;

            // The key starts with SBP2 but the member is SB2WREP230, so the two spell the prefix
            // differently.
            case "SBP2WREP230": link = new WebHelpLink(Modules.SB2WREP230); break;

            case "SBQP360L24M": link = new WebHelpLink(Modules.WorkInProgress); break;
            case "SBQP360L24MF": link = new WebHelpLink(Modules.WorkInProgress); break;
            case "SBQP360L24MFO": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SH_8158": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SH2D10V424": link = new WebHelpLink(Modules.SH2D10V424); break;

            case "SH2D500W1230": link = new WebHelpLink(Modules.SH2D500W1230); break;

            case "SH2D500W230": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SH2D500WE230": link = new WebHelpLink(Modules.SH2D500WE230); break;

            case "SH2DUG24": link = new WebHelpLink(Modules.SH2DUG24); break;

            case "SH2EM16A230": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SH2INDI424": link = new WebHelpLink(Modules.SH2INDI424); break;

            case "SH2MCG24": link = new WebHelpLink(Modules.SH2MCG24); break;

            case "SH2RE16A2E230": link = new WebHelpLink(Modules.SH2RE16A2E230); break;

            case "SH2RE16A4": link = new WebHelpLink(Modules.SH2RE16A4); break;

            case "SH2RE1A424": link = new WebHelpLink(Modules.SH2RE1A424); break;

            case "SH2ROAC224": link = new WebHelpLink(Modules.SH2ROAC224); break;

            case "SH2RODC224": link = new WebHelpLink(Modules.SH2RODC224); break;

            case "SH2SSTRI424": link = new WebHelpLink(Modules.SH2SSTRI424); break;

            case "SH2WBU230N": link = new WebHelpLink(Modules.SH2WBU230N); break;

            // The A4 and E5 XLS2TEMDIS keys, each with a "U" form, share Modules.SHxxXLS2TEMDIS,
            // where "xx" stands in for both prefixes.
            case "SHA4XLS2TEMDIS": link = new WebHelpLink(Modules.SHxxXLS2TEMDIS); break;
            case "SHA4XLS2TEMDISU": link = new WebHelpLink(Modules.SHxxXLS2TEMDIS); break;

            case "SHA4XLS4P90L": link = new WebHelpLink(Modules.SHA4XLS4P90L); break;

            case "SHA4XLS4TH": link = new WebHelpLink(Modules.SHA4XLS4TH); break;

            case "SHA4XP150": link = new WebHelpLink(Modules.SHA4XP150); break;

            case "SHA4XP150L": link = new WebHelpLink(Modules.SHA4XP150L); break;

            case "SHA4XP90L": link = new WebHelpLink(Modules.SHA4XP90L); break;

            case "SHA4XTEMDIS": link = new WebHelpLink(Modules.SHA4XTEMDIS); break;

            case "SHA4XWLS4": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SHDRODC230": link = new WebHelpLink(Modules.SHDRODC230); break;

            case "SHDWEM16A230": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SHDWRE16AE230": link = new WebHelpLink(Modules.SHDWRE16AE230); break;

            // The base WISEN key and its IN1 variant share Modules.SHDWWISENxxx.
            case "SHDWWISEN": link = new WebHelpLink(Modules.SHDWWISENxxx); break;
            case "SHDWWISENIN1": link = new WebHelpLink(Modules.SHDWWISENxxx); break;

            case "SHE5XLS2TEMDIS": link = new WebHelpLink(Modules.SHxxXLS2TEMDIS); break;
            case "SHE5XLS2TEMDISU": link = new WebHelpLink(Modules.SHxxXLS2TEMDIS); break;

            case "SHE5XLS4P90L": link = new WebHelpLink(Modules.SHE5XLS4P90L); break;

            case "SHE5XLS4TH": link = new WebHelpLink(Modules.SHE5XLS4TH); break;

            case "SHE5XP150": link = new WebHelpLink(Modules.SHE5XP150L); break;

            case "SHE5XP150L": link = new WebHelpLink(Modules.SHE5XP150L); break;

            case "SHE5XP90L": link = new WebHelpLink(Modules.SHE5XP90L); break;

            case "SHE5XTEMDIS": link = new WebHelpLink(Modules.SHE5XTEMDIS); break;

            // Five E5XWLS4 keys, the plain one plus BF, BFT, WF and WFT, share
            // Modules.SHE5XWLS4xxx.
            case "SHE5XWLS4": link = new WebHelpLink(Modules.SHE5XWLS4xxx); break;
            case "SHE5XWLS4BF": link = new WebHelpLink(Modules.SHE5XWLS4xxx); break;
            case "SHE5XWLS4BFT": link = new WebHelpLink(Modules.SHE5XWLS4xxx); break;
            case "SHE5XWLS4WF": link = new WebHelpLink(Modules.SHE5XWLS4xxx); break;
            case "SHE5XWLS4WFT": link = new WebHelpLink(Modules.SHE5XWLS4xxx); break;

            case "SHEKxTEMDIS": link = new WebHelpLink(Modules.SHEKxTEMDIS); break;

            // The twelve SHG keys map by the last letters of the key. Keys ending in LS4 or LS6 go
            // to SHGxxxxLSx, SLD keys go to SHGxxxxSLD and SLT keys go to SHGxxxxSLT, for both the
            // 060 and 503 codes and both the B and W letters.
            case "SHG060BLS4": link = new WebHelpLink(Modules.SHGxxxxLSx); break;

            case "SHG060BSLD": link = new WebHelpLink(Modules.SHGxxxxSLD); break;

            case "SHG060BSLT": link = new WebHelpLink(Modules.SHGxxxxSLT); break;

            case "SHG060WLS4": link = new WebHelpLink(Modules.SHGxxxxLSx); break;

            case "SHG060WSLD": link = new WebHelpLink(Modules.SHGxxxxSLD); break;

            case "SHG060WSLT": link = new WebHelpLink(Modules.SHGxxxxSLT); break;

            case "SHG503BLS6": link = new WebHelpLink(Modules.SHGxxxxLSx); break;

            case "SHG503BSLD": link = new WebHelpLink(Modules.SHGxxxxSLD); break;

            case "SHG503BSLT": link = new WebHelpLink(Modules.SHGxxxxSLT); break;

            case "SHG503WLS6": link = new WebHelpLink(Modules.SHGxxxxLSx); break;

            case "SHG503WSLD": link = new WebHelpLink(Modules.SHGxxxxSLD); break;

            case "SHG503WSLT": link = new WebHelpLink(Modules.SHGxxxxSLT); break;

            // The 115 and 230 forms of D200WE, plus the BLS230 and WLS230 forms, share
            // SHJWD200WExxx. The RE10AE keys below follow the same grouping onto SHJWRE10AExxx.
            case "SHJWD200WE115": link = new WebHelpLink(Modules.SHJWD200WExxx); break;
            case "SHJWD200WE230": link = new WebHelpLink(Modules.SHJWD200WExxx); break;
            case "SHJWD200WEBLS230": link = new WebHelpLink(Modules.SHJWD200WExxx); break;
            case "SHJWD200WEWLS230": link = new WebHelpLink(Modules.SHJWD200WExxx); break;

            case "SHJWEM16A115": link = new WebHelpLink(Modules.SHJWEM16A115); break;

            case "SHJWEM16A230": link = new WebHelpLink(Modules.SHJWEM16A230); break;

            // The INS04 keys for 115 and 230 share SHJWINS04, while the two EM16A keys above keep
            // separate 115 and 230 members.
            case "SHJWINS04115": link = new WebHelpLink(Modules.SHJWINS04); break;

            case "SHJWINS04230": link = new WebHelpLink(Modules.SHJWINS04); break;

            case "SHJWRE10AE115": link = new WebHelpLink(Modules.SHJWRE10AExxx); break;

            case "SHJWRE10AE230": link = new WebHelpLink(Modules.SHJWRE10AExxx); break;

            case "SHJWRE10AEBLS230": link = new WebHelpLink(Modules.SHJWRE10AExxx); break;

            case "SHJWRE10AEWLS230": link = new WebHelpLink(Modules.SHJWRE10AExxx); break;

            case "SHPINA224": link = new WebHelpLink(Modules.SHPINA224); break;

            case "SHPINCNT4": link = new WebHelpLink(Modules.SHPINCNT4); break;

            case "SHPINCNTS04": link = new WebHelpLink(Modules.SHPINCNTS04); break;

            case "SHPINNI2": link = new WebHelpLink(Modules.SHPINNI2); break;

            case "SHPINT1P1": link = new WebHelpLink(Modules.SHPINT1P1); break;

            case "SHPINV2T1P124": link = new WebHelpLink(Modules.SHPINV2T1P124); break;

            case "SHPINV324": link = new WebHelpLink(Modules.SHPINV324); break;

            case "SHPOUTV224": link = new WebHelpLink(Modules.SHPOUTV224); break;

            // The three QP360L7M keys (M, MF and MFO) share Modules.SxQP360Lxxx. The SBQP360L24M
            // keys earlier in the switch resolve to WorkInProgress instead.
            case "SHQP360L7M": link = new WebHelpLink(Modules.SxQP360Lxxx); break;
            case "SHQP360L7MF": link = new WebHelpLink(Modules.SxQP360Lxxx); break;
            case "SHQP360L7MFO": link = new WebHelpLink(Modules.SxQP360Lxxx); break;

            case "SHRE16A4230": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "SHSBP90L": link = new WebHelpLink(Modules.SHSBP90L); break;

            case "SHSDP90L": link = new WebHelpLink(Modules.SHSDP90L); break;

            case "SHSPP90Lx": link = new WebHelpLink(Modules.SHSPP90Lx); break;

            case "SHSQP360L": link = new WebHelpLink(Modules.SHSQP360L); break;

            // The SHSU keys split on a trailing D. Keys ending in D, such as "SHSUCOTD" or
            // "SHSUTHD", open SHSUxxxxD, and the others, including the H and L forms, open
            // SHSUxxxx.
            case "SHSUCOT": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUCOTD": link = new WebHelpLink(Modules.SHSUxxxxD); break;
            case "SHSUCOTH": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUCOTHD": link = new WebHelpLink(Modules.SHSUxxxxD); break;
            case "SHSUCOTHL": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUCOTL": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUT": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUTD": link = new WebHelpLink(Modules.SHSUxxxxD); break;
            case "SHSUTH": link = new WebHelpLink(Modules.SHSUxxxx); break;
            case "SHSUTHD": link = new WebHelpLink(Modules.SHSUxxxxD); break;

            // The short key "UWPA" opens the long member UWPAM1US1L1X, while the two UWPMM1UL keys
            // share UWPMM1ULxX.
            case "UWPA": link = new WebHelpLink(Modules.UWPAM1US1L1X); break;

            case "UWPMM1UL1X": link = new WebHelpLink(Modules.UWPMM1ULxX); break;
            case "UWPMM1UL2X": link = new WebHelpLink(Modules.UWPMM1ULxX); break;

            case "WM20": link = new WebHelpLink(Modules.WM20); break;

            case "WM30": link = new WebHelpLink(Modules.WM30); break;

            case "WM40": link = new WebHelpLink(Modules.WM40); break;

            // Meter keys can contain dots, hyphens and spaces. "EM24-DIN..E1" and the plain "EM24"
            // further down both go to Modules.EM24, so either spelling reaches the same page.
            case "EM24-DIN..E1": link = new WebHelpLink(Modules.EM24); break;

            case "EM210": link = new WebHelpLink(Modules.EM210); break;

            // Keys that include a firmware tag such as "(Firmware B0)" must match that text
            // exactly, with the space and the parentheses. All three EM270 firmware keys share
            // Modules.EM270.
            case "EM270 (Firmware B0)": link = new WebHelpLink(Modules.EM270); break;

            case "EM270 (Firmware B4)": link = new WebHelpLink(Modules.EM270); break;

            case "EM270 (Firmware C0)": link = new WebHelpLink(Modules.EM270); break;

            case "EM271 (Firmware D0)": link = new WebHelpLink(Modules.EM271); break;
            case "EM271 (Firmware D2)": link = new WebHelpLink(Modules.EM271); break;

            case "EM280 (Firmware E0)": link = new WebHelpLink(Modules.EM271); break;
            case "EM280 (Firmware E3)": link = new WebHelpLink(Modules.EM271); break;

            case "CPA050": link = new WebHelpLink(Modules.CPA0501LS1X); break;

            case "CPA300": link = new WebHelpLink(Modules.CPA3001LS1V); break;

            case "CPA300..V": link = new WebHelpLink(Modules.CPA3001LS1X); break;

            case "EM111": link = new WebHelpLink(Modules.EM111); break;

            case "EM112": link = new WebHelpLink(Modules.EM112); break;

            case "EM12": link = new WebHelpLink(Modules.WorkInProgress); break;

            // The BASIC and ADVANCED WM14 keys share Modules.WM14. For CPT, only the BASIC key has
            // its own member, and the ADVANCED key resolves to WorkInProgress.
            case "WM14 (BASIC)": link = new WebHelpLink(Modules.WM14); break;
            case "WM14..AX (ADVANCED)": link = new WebHelpLink(Modules.WM14); break;

            case "CPT-DIN..BX (BASIC)": link = new WebHelpLink(Modules.CPT); break;
            case "CPT-DIN..AX (ADVANCED)": link = new WebHelpLink(Modules.WorkInProgress); break;

            // Both VMU-E keys, AV00 and AV10, go to Modules.VMUEA00XXXX.
            case "VMU-E-AV00": link = new WebHelpLink(Modules.VMUEA00XXXX); break;
            case "VMU-E-AV10": link = new WebHelpLink(Modules.VMUEA00XXXX); break;

            case "EM21-72R": link = new WebHelpLink(Modules.EM2172R); break;

            // A "..SFA" suffix leaves the target unchanged: EM330, EM340 and EM511 each share one
            // member with their SFA key.
            case "EM330": link = new WebHelpLink(Modules.EM330); break;
            case "EM330..SFA": link = new WebHelpLink(Modules.EM330); break;

            case "EM340": link = new WebHelpLink(Modules.EM340); break;
            case "EM340..SFA": link = new WebHelpLink(Modules.EM340); break;

            case "EM23": link = new WebHelpLink(Modules.EM23); break;

            case "EM24": link = new WebHelpLink(Modules.EM24); break;

            case "EM26": link = new WebHelpLink(Modules.EM26); break;

            case "EM50": link = new WebHelpLink(Modules.EM50); break;

            case "EM511": link = new WebHelpLink(Modules.EM511); break;
            case "EM511..SFA": link = new WebHelpLink(Modules.EM511); break;

            case "EM530": link = new WebHelpLink(Modules.EM530); break;

            case "EM540": link = new WebHelpLink(Modules.EM540); break;

            case "ET112": link = new WebHelpLink(Modules.ET112); break;

            case "WM3": link = new WebHelpLink(Modules.WM3); break;

            case "WM4": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "WM5": link = new WebHelpLink(Modules.WM5); break;

            case "WM15": link = new WebHelpLink(Modules.WM15); break;

            case "SHOWEAGPS": link = new WebHelpLink(Modules.SHOWEAGPS); break;

            // The cases from here to the end of the switch, apart from none, resolve to
            // Modules.WorkInProgress, so these keys open that shared page.
            case "DCT1": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "ET300": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "DCM1": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "DCM2": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "EM580": link = new WebHelpLink(Modules.WorkInProgress); break;

            case "EMS10": link = new WebHelpLink(Modules.WorkInProgress); break;
        }

        // The null-conditional call covers both ways of finding no page: an unmatched key, and the
        // guard's early exit never reaching this line. For example, pn = "bew_ls3_u" differs in
        // case from every label, so link stays null and nothing opens, with no error raised. A
        // matched key calls OpenLink once on the fresh WebHelpLink.
        link?.OpenLink();
    }
}
