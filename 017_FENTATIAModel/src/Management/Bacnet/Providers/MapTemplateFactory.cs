/*
 * Picks and constructs the MapTemplate for one configured element, choosing the concrete map class
 * from what the element actually is at run time. GetTemplate is the only public entry. Modules go
 * through a long first-match chain of runtime type tests, then checks on the part number, then
 * sub-master and LoRa fallbacks. Functions are matched by exact part-number string and converted
 * into their typed predefined form before their map is built. The class has no fields, so calls
 * share no state, need no set-up and can come in any order; when nothing matches, the caller gets
 * null rather than an exception.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.CarPark;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.LoRa;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Wi;
using FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2;
using FENTATIA.Model.PredefinedFunctions;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Management.Bacnet.Providers
{
    /// <summary>
    /// Nothing is cached. Every successful call builds a new map with new, so two calls for the
    /// same element return two distinct map objects.
    /// </summary>
    public static class MapTemplateFactory
    {
        /// <summary>
        /// Routes by the element's runtime type. A null element fails both is tests and returns
        /// null, as does any element that is neither a Module nor a Function. Callers have to check
        /// for null before using the result, since null here means no map exists for the element.
        /// </summary>
        public static MapTemplate GetTemplate(AbstractElement element)
        {
            // Module is tested before Function, so the function branch only sees elements that are
            // not modules. After a true is test, the following as cast cannot produce null, so
            // GetModuleTemplate always receives a non-null module.
            if (element is Module)
            {
                return GetModuleTemplate(element as Module);
            }
            // The Function is handed on as the IFunction parameter of GetFunctionTemplate. From
            // there on its runtime type no longer matters; only its part number string chooses the
            // map.
            if (element is Function)
            {
                return GetFunctionTemplate(element as Function);
            }

            // Any other kind of element has no map. Null is returned without logging or throwing.
            return null;
        }

        /// <summary>
        /// Tests the module against each known concrete class in a fixed order and returns a new
        /// map built from the first match. Position therefore matters whenever one module class
        /// derives from another: a derived class tested after its base would be caught by the
        /// base's branch and get the base's map. A new class belongs above any listed class it
        /// extends. After the typed tests come three part-number checks, then the sub-master group
        /// and the LoRa fallback, and finally null.
        /// </summary>
        private static MapTemplate GetModuleTemplate(Module module)
        {
            #region Smart

            // In each typed branch the module class is paired with the map class of the same name
            // prefixed by Map. The module is passed downcast with as, which cannot give null right
            // after a true is test, so every such map constructor receives a non-null typed
            // module.
            if (module is PNB4XLS4U)
            {
                return new MapPNB4XLS4U(module as PNB4XLS4U);
            }
            if (module is PNB5XLS4U)
            {
                return new MapPNB5XLS4U(module as PNB5XLS4U);
            }
            if (module is PNBSHLUXU)
            {
                return new MapPNBSHLUXU(module as PNBSHLUXU);
            }
            if (module is PNB4XPIR90U)
            {
                return new MapPNB4XPIR90U(module as PNB4XPIR90U);
            }
            if (module is PNB5XPIR90U)
            {
                return new MapPNB5XPIR90U(module as PNB5XPIR90U);
            }
            if (module is PNBACCKEYPADDCU)
            {
                return new MapPNBACCKEYPADDCU(module as PNBACCKEYPADDCU);
            }
            if (module is PNBDAINVOLU)
            {
                return new MapPNBDAINVOLU(module as PNBDAINVOLU);
            }
            if (module is PNBDARE13AU)
            {
                return new MapPNBDARE13AU(module as PNBDARE13AU);
            }
            if (module is PNBDBINCON4U)
            {
                return new MapPNBDBINCON4U(module as PNBDBINCON4U);
            }
            if (module is PNBDBINCON8U)
            {
                return new MapPNBDBINCON8U(module as PNBDBINCON8U);
            }
            if (module is PNBDBIOCP8AU)
            {
                return new MapPNBDBIOCP8AU(module as PNBDBIOCP8AU);
            }
            if (module is PNBDBIOCP8U)
            {
                return new MapPNBDBIOCP8U(module as PNBDBIOCP8U);
            }
            if (module is PNBDDINCON4U)
            {
                return new MapPNBDDINCON4U(module as PNBDDINCON4U);
            }
            if (module is PNBEWLS1U)
            {
                return new MapPNBEWLS1U(module as PNBEWLS1U);
            }
            if (module is PNBEWLS2U)
            {
                return new MapPNBEWLS2U(module as PNBEWLS2U);
            }
            if (module is PNBEWLS3U)
            {
                return new MapPNBEWLS3U(module as PNBEWLS3U);
            }
            if (module is PNBEWLS4U)
            {
                return new MapPNBEWLS4U(module as PNBEWLS4U);
            }
            if (module is PNBSBPIR90U)
            {
                return new MapPNBSBPIR90U(module as PNBSBPIR90U);
            }
            if (module is PNBSDPIR90U)
            {
                return new MapPNBSDPIR90U(module as PNBSDPIR90U);
            }
            if (module is PNBSFWATU)
            {
                return new MapPNBSFWATU(module as PNBSFWATU);
            }
            if (module is PNBSGSMOAU)
            {
                return new MapPNBSGSMOAU(module as PNBSGSMOAU);
            }
            if (module is PNBSGSMOU)
            {
                return new MapPNBSGSMOU(module as PNBSGSMOU);
            }
            if (module is PNBSITEMANAU)
            {
                return new MapPNBSITEMANAU(module as PNBSITEMANAU);
            }
            if (module is PNBSITEMANBU)
            {
                return new MapPNBSITEMANBU(module as PNBSITEMANBU);
            }
            if (module is PNBSNANEU)
            {
                return new MapPNBSNANEU(module as PNBSNANEU);
            }
            if (module is PNBSPPIR90xU)
            {
                return new MapPNBSPPIR90xU(module as PNBSPPIR90xU);
            }
            // Modules not caught by any branch above, for example a PNSH2EM16A230, keep falling
            // through the tests in order until one matches.
            if (module is PNSH2EM16A230)
            {
                return new MapPNSH2EM16A230(module as PNSH2EM16A230);
            }
            if (module is PNSH2INDI424)
            {
                return new MapPNSH2INDI424(module as PNSH2INDI424);
            }
            if (module is PNSH2RE16A2E230)
            {
                return new MapPNSH2RE16A2E230(module as PNSH2RE16A2E230);
            }
            if (module is PNSH2RE16A4)
            {
                return new MapPNSH2RE16A4(module as PNSH2RE16A4);
            }
            if (module is PNSH2RE1A424)
            {
                return new MapPNSH2RE1A424(module as PNSH2RE1A424);
            }
            if (module is PNSH2SSTRI424)
            {
                return new MapPNSH2SSTRI424(module as PNSH2SSTRI424);
            }
            if (module is PNSH8158)
            {
                return new MapPNSH8158(module as PNSH8158);
            }
            if (module is PNSHA4XLS4P90L)
            {
                return new MapPNSHA4XLS4P90L(module as PNSHA4XLS4P90L);
            }
            if (module is PNSHA4XLS4TH)
            {
                return new MapPNSHA4XLS4TH(module as PNSHA4XLS4TH);
            }
            if (module is PNSHA4XP150)
            {
                return new MapPNSHA4XP150(module as PNSHA4XP150);
            }
            if (module is PNSHA4XP150L)
            {
                return new MapPNSHA4XP150L(module as PNSHA4XP150L);
            }
            // The L and plain variants here are tested as separate exact classes. Which of the two
            // is listed first changes the result only if one inherits from the other.
            if (module is PNSHE5XP150L)
            {
                return new MapPNSHE5XP150L(module as PNSHE5XP150L);
            }
            if (module is PNSHE5XP150)
            {
                return new MapPNSHE5XP150(module as PNSHE5XP150);
            }
            if (module is PNSHE5XLS4P90L)
            {
                return new MapPNSHE5XLS4P90L(module as PNSHE5XLS4P90L);
            }
            if (module is PNSHE5XLS4TH)
            {
                return new MapPNSHE5XLS4TH(module as PNSHE5XLS4TH);
            }
            if (module is PNSHE5XP90L)
            {
                return new MapPNSHE5XP90L(module as PNSHE5XP90L);
            }
            if (module is PNSHG060BLS4)
            {
                return new MapPNSHG060BLS4(module as PNSHG060BLS4);
            }
            if (module is PNSHG060BSLD)
            {
                return new MapPNSHG060BSLD(module as PNSHG060BSLD);
            }
            if (module is PNSHG060BSLT)
            {
                return new MapPNSHG060BSLT(module as PNSHG060BSLT);
            }
            if (module is PNSHG060WLS4)
            {
                return new MapPNSHG060WLS4(module as PNSHG060WLS4);
            }
            if (module is PNSHG060WSLD)
            {
                return new MapPNSHG060WSLD(module as PNSHG060WSLD);
            }
            if (module is PNSHG060WSLT)
            {
                return new MapPNSHG060WSLT(module as PNSHG060WSLT);
            }
            if (module is PNSHG503BLS6)
            {
                return new MapPNSHG503BLS6(module as PNSHG503BLS6);
            }
            if (module is PNSHG503BSLD)
            {
                return new MapPNSHG503BSLD(module as PNSHG503BSLD);
            }
            if (module is PNSHG503WSLT)
            {
                return new MapPNSHG503WSLT(module as PNSHG503WSLT);
            }
            if (module is PNSHG503BSLT)
            {
                return new MapPNSHG503BSLT(module as PNSHG503BSLT);
            }
            if (module is PNSHG503WLS6)
            {
                return new MapPNSHG503WLS6(module as PNSHG503WLS6);
            }
            if (module is PNSHG503WSLD)
            {
                return new MapPNSHG503WSLD(module as PNSHG503WSLD);
            }
            if (module is PNSHPINA224)
            {
                return new MapPNSHPINA224(module as PNSHPINA224);
            }
            if (module is PNSHPINCNT4)
            {
                return new MapPNSHPINCNT4(module as PNSHPINCNT4);
            }
            if (module is PNSHPINCNTS04)
            {
                return new MapPNSHPINCNTS04(module as PNSHPINCNTS04);
            }
            if (module is PNSHPINNI2)
            {
                return new MapPNSHPINNI2(module as PNSHPINNI2);
            }
            if (module is PNSHPINT1P1)
            {
                return new MapPNSHPINT1P1(module as PNSHPINT1P1);
            }
            if (module is PNSHPINV2T1P124)
            {
                return new MapPNSHPINV2T1P124(module as PNSHPINV2T1P124);
            }
            if (module is PNSHPINV324)
            {
                return new MapPNSHPINV324(module as PNSHPINV324);
            }
            if (module is PNSHPOUTV224)
            {
                return new MapPNSHPOUTV224(module as PNSHPOUTV224);
            }
            if (module is PNSHSBP90L)
            {
                return new MapPNSHSBP90L(module as PNSHSBP90L);
            }
            if (module is PNSHSDP90L)
            {
                return new MapPNSHSDP90L(module as PNSHSDP90L);
            }
            if (module is PNSHSPP90Lx)
            {
                return new MapPNSHSPP90Lx(module as PNSHSPP90Lx);
            }
            if (module is PNSHSQP360L)
            {
                return new MapPNSHSQP360L(module as PNSHSQP360L);
            }
            if (module is PNSBQP360L24M)
            {
                return new MapPNSBQP360L24M(module as PNSBQP360L24M);
            }
            if (module is PNSBQP360L24MF)
            {
                return new MapPNSBQP360L24MF(module as PNSBQP360L24MF);
            }
            if (module is PNSBQP360L24MFO)
            {
                return new MapPNSBQP360L24MFO(module as PNSBQP360L24MFO);
            }
            if (module is PNSHQP360L7M)
            {
                return new MapPNSHQP360L7M(module as PNSHQP360L7M);
            }
            if (module is PNSHQP360L7MF)
            {
                return new MapPNSHQP360L7MF(module as PNSHQP360L7MF);
            }
            if (module is PNSHQP360L7MFO)
            {
                return new MapPNSHQP360L7MFO(module as PNSHQP360L7MFO);
            }
            // The PNSHSUCOT family (plain, D, H, HD, HL and L) is followed by the PNSHSUT family.
            // Each suffix is its own class. A further suffix variant therefore needs its own
            // branch, or it falls through to null unless it derives from a listed class, in which
            // case it takes that class's map.
            if (module is PNSHSUCOT)
            {
                return new MapPNSHSUCOT(module as PNSHSUCOT);
            }
            if (module is PNSHSUCOTD)
            {
                return new MapPNSHSUCOTD(module as PNSHSUCOTD);
            }
            if (module is PNSHSUCOTH)
            {
                return new MapPNSHSUCOTH(module as PNSHSUCOTH);
            }
            if (module is PNSHSUCOTHD)
            {
                return new MapPNSHSUCOTHD(module as PNSHSUCOTHD);
            }
            if (module is PNSHSUCOTHL)
            {
                return new MapPNSHSUCOTHL(module as PNSHSUCOTHL);
            }
            if (module is PNSHSUCOTL)
            {
                return new MapPNSHSUCOTL(module as PNSHSUCOTL);
            }
            if (module is PNSHSUT)
            {
                return new MapPNSHSUT(module as PNSHSUT);
            }
            if (module is PNSHSUTD)
            {
                return new MapPNSHSUTD(module as PNSHSUTD);
            }
            if (module is PNSHSUTH)
            {
                return new MapPNSHSUTH(module as PNSHSUTH);
            }
            if (module is PNSHSUTHD)
            {
                return new MapPNSHSUTHD(module as PNSHSUTHD);
            }
            // Variants that differ only by a suffix, such as the 24 and 230 forms here and the T,
            // T6, B and T6TB forms further down, each have their own class and their own map. An
            // element of one of them never reaches a sibling's map unless the classes are related
            // by inheritance.
            if (module is PNSBB4I2O24)
            {
                return new MapPNSBB4I2O24(module as PNSBB4I2O24);
            }
            if (module is PNSBB4I2O230)
            {
                return new MapPNSBB4I2O230(module as PNSBB4I2O230);
            }
            if (module is PNSHA4XP90L)
            {
                return new MapPNSHA4XP90L(module as PNSHA4XP90L);
            }
            if (module is PNSH2D500WE230)
            {
                return new MapPNSH2D500WE230(module as PNSH2D500WE230);
            }
            if (module is PNSB2REP230)
            {
                return new MapPNSB2REP230(module as PNSB2REP230);
            }
            if (module is PNSH2D500W1230)
            {
                return new MapPNSH2D500W1230(module as PNSH2D500W1230);
            }
            if (module is PNSHEKxTEMDIS)
            {
                return new MapPNSHEKxTEMDIS(module as PNSHEKxTEMDIS);
            }
            // The TEMDIS classes, with and without the LS2 and U parts in their names, are all
            // matched one by one. None of them shares a map with another.
            if (module is PNSHE5XTEMDIS)
            {
                return new MapPNSHE5XTEMDIS(module as PNSHE5XTEMDIS);
            }
            if (module is PNSHA4XTEMDIS)
            {
                return new MapPNSHA4XTEMDIS(module as PNSHA4XTEMDIS);
            }
            if (module is PNSHA4XLS2TEMDIS)
            {
                return new MapPNSHA4XLS2TEMDIS(module as PNSHA4XLS2TEMDIS);
            }
            if (module is PNSHE5XLS2TEMDIS)
            {
                return new MapPNSHE5XLS2TEMDIS(module as PNSHE5XLS2TEMDIS);
            }
            if (module is PNSHA4XLS2TEMDISU)
            {
                return new MapPNSHA4XLS2TEMDISU(module as PNSHA4XLS2TEMDISU);
            }
            if (module is PNSHE5XLS2TEMDISU)
            {
                return new MapPNSHE5XLS2TEMDISU(module as PNSHE5XLS2TEMDISU);
            }
            if (module is PNSH2ROAC224)
            {
                return new MapPNSH2ROAC224(module as PNSH2ROAC224);
            }
            if (module is PNSH2RODC224)
            {
                return new MapPNSH2RODC224(module as PNSH2RODC224);
            }
            if (module is PNSHDRODC230)
            {
                return new MapPNSHDRODC230(module as PNSHDRODC230);
            }
            if (module is PNSH2D10V424)
            {
                return new MapPNSH2D10V424(module as PNSH2D10V424);
            }
            if (module is PNSB2DALI230)
            {
                return new MapPNSB2DALI230(module as PNSB2DALI230);
            }
            if (module is PNSB2DALIT8230)
            {
                return new MapPNSB2DALIT8230(module as PNSB2DALIT8230);
            }
            // PNSBB4I and PNSBB2I sit between the plain PNSBB4I2O classes and their T, T6, B and
            // T6TB forms. Because of this position, any of those later classes that derived from
            // PNSBB4I would be caught here first.
            if (module is PNSBB4I)
            {
                return new MapPNSBB4I(module as PNSBB4I);
            }
            if (module is PNSBB2I)
            {
                return new MapPNSBB2I(module as PNSBB2I);
            }
            if (module is PNSBB4I2O230T)
            {
                return new MapPNSBB4I2O230T(module as PNSBB4I2O230T);
            }
            if (module is PNSBB4I2O24T)
            {
                return new MapPNSBB4I2O24T(module as PNSBB4I2O24T);
            }
            if (module is PNSBB4I2O230T6)
            {
                return new MapPNSBB4I2O230T6(module as PNSBB4I2O230T6);
            }
            if (module is PNSBB4I2O24T6)
            {
                return new MapPNSBB4I2O24T6(module as PNSBB4I2O24T6);
            }
            if (module is PNSBB4I2O230B)
            {
                return new MapPNSBB4I2O230B(module as PNSBB4I2O230B);
            }
            if (module is PNSBB4I2O24B)
            {
                return new MapPNSBB4I2O24B(module as PNSBB4I2O24B);
            }
            if (module is PNSBB4I2O230T6TB)
            {
                return new MapPNSBB4I2O230T6TB(module as PNSBB4I2O230T6TB);
            }
            if (module is PNSBB4I2O24T6TB)
            {
                return new MapPNSBB4I2O24T6TB(module as PNSBB4I2O24T6TB);
            }

            // Once every typed Smart test has failed, three checks look at the module and its part
            // number instead of its class. IsDriverDct is an extension method on the module
            // itself. A match builds MapPNDriverDct from the plain Module, so that map does not
            // need a specific module class.
            if (module.IsDriverDct())
            {
                return new MapPNDriverDct(module);
            }
            // Part numbers accepted by IsOldDriverDctRtu get the same MapPNDriverDct as the branch
            // above, so both kinds share one map. These predicate checks run before the WiV2, Wi
            // and Simple regions. A module of any class listed there whose part number satisfies
            // one of them gets the driver or virtual-module map instead of its own.
            if (module.PartNumber.IsOldDriverDctRtu())
            {
                return new MapPNDriverDct(module);
            }
            // IsVModuleModbus also decides on the part number alone and hands the plain module to
            // MapPNVModuleModbus01.
            if (module.PartNumber.IsVModuleModbus())
            {
                return new MapPNVModuleModbus01(module);
            }

            #endregion Smart

            #region WiV2

            // WiV2 classes are reached only when no Smart class and none of the three part-number
            // checks matched.
            if (module is PNSHJWD200WE115)
            {
                return new MapPNSHJWD200WE115(module as PNSHJWD200WE115);
            }
            if (module is PNSHJWD200WE230)
            {
                return new MapPNSHJWD200WE230(module as PNSHJWD200WE230);
            }
            if (module is PNSHJWD200WEBLS230)
            {
                return new MapPNSHJWD200WEBLS230(module as PNSHJWD200WEBLS230);
            }
            if (module is PNSHJWD200WEWLS230)
            {
                return new MapPNSHJWD200WEWLS230(module as PNSHJWD200WEWLS230);
            }
            if (module is PNSHJWEM16A115)
            {
                return new MapPNSHJWEM16A115(module as PNSHJWEM16A115);
            }
            if (module is PNSHJWEM16A230)
            {
                return new MapPNSHJWEM16A230(module as PNSHJWEM16A230);
            }
            if (module is PNSHJWRE10AE115)
            {
                return new MapPNSHJWRE10AE115(module as PNSHJWRE10AE115);
            }
            if (module is PNSHJWRE10AE230)
            {
                return new MapPNSHJWRE10AE230(module as PNSHJWRE10AE230);
            }
            if (module is PNSHJWRE10AEBLS230)
            {
                return new MapPNSHJWRE10AEBLS230(module as PNSHJWRE10AEBLS230);
            }
            if (module is PNSHJWRE10AEWLS230)
            {
                return new MapPNSHJWRE10AEWLS230(module as PNSHJWRE10AEWLS230);
            }
            if (module is PNSHE5XWLS4BF)
            {
                return new MapPNSHE5XWLS4BF(module as PNSHE5XWLS4BF);
            }
            if (module is PNSHE5XWLS4BFT)
            {
                return new MapPNSHE5XWLS4BFT(module as PNSHE5XWLS4BFT);
            }
            if (module is PNSHE5XWLS4WF)
            {
                return new MapPNSHE5XWLS4WF(module as PNSHE5XWLS4WF);
            }
            if (module is PNSHE5XWLS4WFT)
            {
                return new MapPNSHE5XWLS4WFT(module as PNSHE5XWLS4WFT);
            }
            // The two PNSBP classes and PNSBPSMWBAT follow the same one-class, one-map pattern as
            // the rest of this region.
            if (module is PNSBP2DIW48524)
            {
                return new MapPNSBP2DIW48524(module as PNSBP2DIW48524);
            }
            if (module is PNSBP2WREP230)
            {
                return new MapPNSBP2WREP230(module as PNSBP2WREP230);
            }
            if (module is PNSBPSMWBAT)
            {
                return new MapPNSBPSMWBAT(module as PNSBPSMWBAT);
            }
            if (module is PNSHJWINS04115)
            {
                return new MapPNSHJWINS04115(module as PNSHJWINS04115);
            }
            if (module is PNSHJWINS04230)
            {
                return new MapPNSHJWINS04230(module as PNSHJWINS04230);
            }

            #endregion WiV2


            #region Wi

            // The Wi region tests six classes in the same way. Since the WiV2 region runs first,
            // names such as PNSHE5XWLS4BF are tested before PNSHE5XWLS4 here. That is the order
            // needed if they extend it.
            if (module is PNSHA4XWLS4)
            {
                return new MapPNSHA4XWLS4(module as PNSHA4XWLS4);
            }

            if (module is PNSHDWEM16A230)
            {
                return new MapPNSHDWEM16A230(module as PNSHDWEM16A230);
            }

            if (module is PNSHDWRE16AE230)
            {
                return new MapPNSHDWRE16AE230(module as PNSHDWRE16AE230);
            }

            if (module is PNSHDWWISEN)
            {
                return new MapPNSHDWWISEN(module as PNSHDWWISEN);
            }

            if (module is PNSHDWWISENIN1)
            {
                return new MapPNSHDWWISENIN1(module as PNSHDWWISENIN1);
            }

            if (module is PNSHE5XWLS4)
            {
                return new MapPNSHE5XWLS4(module as PNSHE5XWLS4);
            }

            #endregion Wi


            #region Simple

            // The Simple region's names mostly lack the U suffix of similar Smart names, for
            // example PNB4XLS4 against PNB4XLS4U. They are separate classes and receive separate
            // maps, so a module of one never matches the other's branch unless one inherits from
            // the other.
            if (module is PNB4XLS4)
            {
                return new MapPNB4XLS4(module as PNB4XLS4);
            }
            if (module is PNB5XLS4)
            {
                return new MapPNB5XLS4(module as PNB5XLS4);
            }
            if (module is PNBFWLS4)
            {
                return new MapPNBFWLS4(module as PNBFWLS4);
            }
            if (module is PNBOWLS4)
            {
                return new MapPNBOWLS4(module as PNBOWLS4);
            }
            if (module is PNBEWLS4)
            {
                return new MapPNBEWLS4(module as PNBEWLS4);
            }
            if (module is PNBEWLS3)
            {
                return new MapPNBEWLS3(module as PNBEWLS3);
            }
            if (module is PNBEWLS2)
            {
                return new MapPNBEWLS2(module as PNBEWLS2);
            }
            if (module is PNBEWLS1)
            {
                return new MapPNBEWLS1(module as PNBEWLS1);
            }
            // PNBPCINCON2 and its A variant each map to their own class. The same holds for every
            // A-suffixed pair further down, such as PNBOWPIR90 and PNBOWPIR90A.
            if (module is PNBPCINCON2)
            {
                return new MapPNBPCINCON2(module as PNBPCINCON2);
            }
            if (module is PNBPCINCON2A)
            {
                return new MapPNBPCINCON2A(module as PNBPCINCON2A);
            }
            if (module is PNB4XPIR90)
            {
                return new MapPNB4XPIR90(module as PNB4XPIR90);
            }
            if (module is PNB5XPIR90)
            {
                return new MapPNB5XPIR90(module as PNB5XPIR90);
            }
            if (module is PNBFWPIR90)
            {
                return new MapPNBFWPIR90(module as PNBFWPIR90);
            }
            if (module is PNBOWPIR90)
            {
                return new MapPNBOWPIR90(module as PNBOWPIR90);
            }
            if (module is PNBOWPIR90A)
            {
                return new MapPNBOWPIR90A(module as PNBOWPIR90A);
            }
            if (module is PNBSBPIR90)
            {
                return new MapPNBSBPIR90(module as PNBSBPIR90);
            }
            if (module is PNBSDPIR90)
            {
                return new MapPNBSDPIR90(module as PNBSDPIR90);
            }
            if (module is PNBSDPIR90A)
            {
                return new MapPNBSDPIR90A(module as PNBSDPIR90A);
            }
            if (module is PNBELPIR90)
            {
                return new MapPNBELPIR90(module as PNBELPIR90);
            }
            if (module is PNBSPPIR90)
            {
                return new MapPNBSPPIR90(module as PNBSPPIR90);
            }
            if (module is PNBSPPIR90A)
            {
                return new MapPNBSPPIR90A(module as PNBSPPIR90A);
            }
            if (module is PNBSQPIR360)
            {
                return new MapPNBSQPIR360(module as PNBSQPIR360);
            }
            if (module is PNBH4RE16A4230)
            {
                return new MapPNBH4RE16A4230(module as PNBH4RE16A4230);
            }
            if (module is PNBH4RE16A8230)
            {
                return new MapPNBH4RE16A8230(module as PNBH4RE16A8230);
            }
            if (module is PNBH8RE20A4230)
            {
                return new MapPNBH8RE20A4230(module as PNBH8RE20A4230);
            }
            if (module is PNBFWHUM)
            {
                return new MapPNBFWHUM(module as PNBFWHUM);
            }
            if (module is PNBOWHUM)
            {
                return new MapPNBOWHUM(module as PNBOWHUM);
            }
            // The LUXA and LUXB classes of this region are distinct from the PNBSHLUXU class
            // matched in the Smart region, which is tested well before them.
            if (module is PNBSHLUXA)
            {
                return new MapPNBSHLUXA(module as PNBSHLUXA);
            }
            if (module is PNBSHLUXB)
            {
                return new MapPNBSHLUXB(module as PNBSHLUXB);
            }
            if (module is PNBSGSMO)
            {
                return new MapPNBSGSMO(module as PNBSGSMO);
            }
            if (module is PNBSGSMOA)
            {
                return new MapPNBSGSMOA(module as PNBSGSMOA);
            }
            if (module is PNBSFWAT)
            {
                return new MapPNBSFWAT(module as PNBSFWAT);
            }
            if (module is PNBSKMAG)
            {
                return new MapPNBSKMAG(module as PNBSKMAG);
            }
            if (module is PNBSAIND)
            {
                return new MapPNBSAIND(module as PNBSAIND);
            }
            if (module is PNBSAINDA)
            {
                return new MapPNBSAINDA(module as PNBSAINDA);
            }
            if (module is PNBSEMAG)
            {
                return new MapPNBSEMAG(module as PNBSEMAG);
            }
            if (module is PNBSEMAGA)
            {
                return new MapPNBSEMAGA(module as PNBSEMAGA);
            }
            if (module is PNBDARE13A)
            {
                return new MapPNBDARE13A(module as PNBDARE13A);
            }
            if (module is PNBDERE13A)
            {
                return new MapPNBDERE13A(module as PNBDERE13A);
            }
            if (module is PNBDASSTRI1)
            {
                return new MapPNBDASSTRI1(module as PNBDASSTRI1);
            }
            if (module is PNBDAINVOL)
            {
                return new MapPNBDAINVOL(module as PNBDAINVOL);
            }
            if (module is PNBH2SEP230)
            {
                return new MapPNBH2SEP230(module as PNBH2SEP230);
            }
            if (module is PNBDDINCON4)
            {
                return new MapPNBDDINCON4(module as PNBDDINCON4);
            }
            if (module is PNBDBINCON4)
            {
                return new MapPNBDBINCON4(module as PNBDBINCON4);
            }
            if (module is PNBDBINCON8)
            {
                return new MapPNBDBINCON8(module as PNBDBINCON8);
            }
            if (module is PNBDBIOCP8)
            {
                return new MapPNBDBIOCP8(module as PNBDBIOCP8);
            }
            if (module is PNBDBIOCP8A)
            {
                return new MapPNBDBIOCP8A(module as PNBDBIOCP8A);
            }
            if (module is PNG43111120)
            {
                return new MapPNG43111120(module as PNG43111120);
            }
            // PNBSITEMANA is matched separately from PNBSITEMANAU and PNBSITEMANBU in the Smart
            // region, which are tested much earlier in the chain.
            if (module is PNBSITEMANA)
            {
                return new MapPNBSITEMANA(module as PNBSITEMANA);
            }
            if (module is PNBELTEMANA)
            {
                return new MapPNBELTEMANA(module as PNBELTEMANA);
            }
            if (module is PNBFWTEMANA)
            {
                return new MapPNBFWTEMANA(module as PNBFWTEMANA);
            }
            if (module is PNBOWTEMANA)
            {
                return new MapPNBOWTEMANA(module as PNBOWTEMANA);
            }
            if (module is PNBFWTEMTHE)
            {
                return new MapPNBFWTEMTHE(module as PNBFWTEMTHE);
            }
            if (module is PNBOWTEMTHE)
            {
                return new MapPNBOWTEMTHE(module as PNBOWTEMTHE);
            }
            // This region's keypad class is matched independently of PNBACCKEYPADDCU above.
            if (module is PNBACCKEYPADDC)
            {
                return new MapPNBACCKEYPADDC(module as PNBACCKEYPADDC);
            }
            if (module is PNBSNANE)
            {
                return new MapPNBSNANE(module as PNBSNANE);
            }
            if (module is PNBH4SSTRI8230)
            {
                return new MapPNBH4SSTRI8230(module as PNBH4SSTRI8230);
            }
            if (module is PNBSMCAPSTD1)
            {
                return new MapPNBSMCAPSTD1(module as PNBSMCAPSTD1);
            }
            if (module is PNG34396470230)
            {
                return new MapPNG34396470230(module as PNG34396470230);
            }

            #endregion Simple

            // none of the above worked, so must be one of the subs...
            if (module is ModuleSubMaster &&
                !module.PartNumber.IsSubMasterCom() && !module.PartNumber.IsSubMasterTcpIp())
            {
                // This branch is reached only when the module is a ModuleSubMaster whose part
                // number is rejected by both IsSubMasterCom and IsSubMasterTcpIp. Sub-masters
                // accepted by either check skip this branch and go on to the remaining tests,
                // returning null unless a later test matches them.
                return new MapModuleSubMaster(module as ModuleSubMaster);
            }
            // LoRa and car-park sub-masters are tested by their own classes after the general
            // sub-master test. An instance of either that is also a ModuleSubMaster would already
            // have been taken by the branch above, unless its part number was excluded there.
            if (module is ModuleSubMasterLoRa)
            {
                return new MapModuleSubMasterLoRa(module as ModuleSubMasterLoRa);
            }
            if (module is ModuleSubMasterCarPark)
            {
                return new MapModuleSubMasterCarPark(module as ModuleSubMasterCarPark);
            }
            // PNSBPSUSL and its 15, 30 and 45 variants are each matched by their own exact class
            // and map.
            if (module is PNSBPSUSL)
            {
                return new MapPNSBPSUSL(module as PNSBPSUSL);
            }
            if (module is PNSBPSUSL15)
            {
                return new MapPNSBPSUSL15(module as PNSBPSUSL15);
            }
            if (module is PNSBPSUSL30)
            {
                return new MapPNSBPSUSL30(module as PNSBPSUSL30);
            }
            if (module is PNSBPSUSL45)
            {
                return new MapPNSBPSUSL45(module as PNSBPSUSL45);
            }
            if (module is PNSBPILED)
            {
                return new MapPNSBPILED(module as PNSBPILED);
            }
            if (module is PNSB2DI48524)
            {
                return new MapPNSB2DI48524(module as PNSB2DI48524);
            }

            // PNSBPSUSCNT is the last class-specific branch before the generic LoRa fallback.
            if (module is PNSBPSUSCNT)
            {
                return new MapPNSBPSUSCNT(module as PNSBPSUSCNT);
            }

            // This is the last resort for modules with no dedicated branch. Those that IsLoRa
            // accepts share one generic MapModuleLoRa built from the plain module. Coming last, it
            // never overrides an earlier match, including the LoRa sub-master branch.
            if (module.IsLoRa())
            {
                return new MapModuleLoRa(module);
            }

            // A module that passes every test returns null, which GetTemplate hands straight to
            // its caller.
            return null;
        }

        /// <summary>
        /// Selects the map by comparing the function's part number with fixed literals. String ==
        /// in C# is an exact, case-sensitive ordinal comparison, and a null part number equals none
        /// of the literals, so it gives null. Each match first converts the untyped function into
        /// its typed predefined form through PredefinedFunctionHelper.GetAsPredefinedTypedFunction,
        /// with the type argument chosen for that literal. It then wraps the typed form in the
        /// matching map.
        /// </summary>
        private static MapTemplate GetFunctionTemplate(IFunction function)
        {
            // Starts as null, so an unrecognised part number passes every test and the method
            // returns null.
            MapTemplate map = null;

            // this cant by type, cos its not a "typed" element.

            if (function.PartNumber == "FN__LGT002")
            {
                // A new entry needs three things added together: the literal, its typed function
                // class as the type argument, and the map class whose constructor accepts that
                // typed class.
                map = new MapFnLightOnOff(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnLight002>(function));
            }
            else if (function.PartNumber == "FN__LGT005")
            {
                map = new MapFnLightConst(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnLight005>(function));
            }
            else if (function.PartNumber == "FN_LightGroupCommand001")
            {
                // This literal has a single underscore after FN, unlike most of the others.
                // Matching is exact, so the string has to be kept character for character.
                map = new MapFnGroupLightCommand(
                    PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnGroupLightCommand001>(function));
            }
            else if (function.PartNumber == "FN__TempZone001")
            {
                // The typed class and map names do not always echo the literal, as with
                // FnTemperatureZone001 here. Only the literal decides which branch runs.
                map = new MapFnTempZone(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTemperatureZone001>(function));
            }
            else if (function.PartNumber == "FN__LGT004")
            {
                map = new MapFnLightDimmable(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnLight004>(function));
            }
            else if (function.PartNumber == "FN__IntruderMain001")
            {
                map = new MapFnIntruderMain(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnIntruderMain001>(function));
            }
            else if (function.PartNumber == "FN__IntruderSec002")
            {
                map = new MapFnIntruderZone(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnIntruderSec002>(function));
            }
            else if (function.PartNumber == "FN__WaterAlarm001")
            {
                map = new MapFnWaterAlarm(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnWaterAlarm001>(function));
            }
            else if (function.PartNumber == "FN__SmokeAlarm001")
            {
                map = new MapFnSmokeAlarm(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSmokeAlarm001>(function));
            }
            else if (function.PartNumber == "FN__SIREN001")
            {
                // The tail of this literal is in upper case. Because comparison is case-sensitive,
                // a part number spelled FN__Siren001 would not match and would give null.
                map = new MapFnSiren(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnIntruderSiren001>(function));
            }
            else if (function.PartNumber == "FN__Rollerblind001")
            {
                // Rollerblind001 and Rollerblind002 lead to different typed classes and different
                // maps, so the number in the literal selects the version.
                map = new MapFnRollerBlind01(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnRollerblind001>(function));
            }
            else if (function.PartNumber == "FN__Rollerblind002")
            {
                map = new MapFnRollerBlind02(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnRollerblind002>(function));
            }
            else if (function.PartNumber == "FN__WindowControl001")
            {
                map = new MapFnWindowControl(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnWindowControl001>(function));
            }

            else if (function.PartNumber == "FN__TempSysHeat002")
            {
                map = new MapFnTempSysHeat(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTemperatureSystemHeat002>(function));
            }

            else if (function.PartNumber == "FN__TempSysCool001")
            {
                map = new MapFnTempSysCool(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTemperatureSystemCool001>(function));
            }

            else if (function.PartNumber == "FN__Timer001")
            {
                // The three timer literals differ only in their last digit. Each selects its own
                // typed class and map, so FN__Timer002 builds MapFnTimer02 from an FnTimer002.
                map = new MapFnTimer01(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTimer001>(function));
            }
            else if (function.PartNumber == "FN__Timer002")
            {
                map = new MapFnTimer02(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTimer002>(function));
            }
            else if (function.PartNumber == "FN__Timer003")
            {
                map = new MapFnTimer03(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTimer003>(function));
            }
            else if (function.PartNumber == "FN__AnalogComparator001")
            {
                map = new MapFnAnalogComp(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnAnalogComparator001>(function));
            }
            else if (function.PartNumber == "FN__MathAnalogue001")
            {
                map = new MapFnMathAnalogue(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnMathAnalogue001>(function));
            }
            else if (function.PartNumber == "FN__Sequence001")
            {
                map = new MapFnSequence(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSequence001>(function));
            }
            else if (function.PartNumber == "FN__DimmerSequence001")
            {
                map = new MapFnDimmerSequence(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnDimmerSequence001>(function));
            }
            else if (function.PartNumber == "FN__CarHeating001")
            {
                map = new MapFnCarHeating(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnCarHeating001>(function));
            }
            else if (function.PartNumber == "FN__Playback001")
            {
                map = new MapFnPlayBack(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnPlayback001>(function));
            }
            else if (function.PartNumber == "FN__AnalogueOutput001")
            {
                map = new MapFnAnalogOutput(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnAnalogueOutput001>(function));
            }
            else if (function.PartNumber == "FN__Counter001")
            {
                map = new MapFnCounter(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnCounter001>(function));
            }
            else if (function.PartNumber == "FN__Multigate001")
            {
                map = new MapFnMultigate(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnMultigate001>(function));
            }
            else if (function.PartNumber == "FN__DigitalThermostat010")
            {
                // The 010 literals and FN__LGT014 are separate from the 001 and 002 ones above.
                // For example, FN__Rollerblind010 goes to MapFnDuplineRollerblind and not to
                // either MapFnRollerBlind map.
                map = new MapFnDuplineDigitalThermostat(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnDigitalThermostat010>(function));
            }
            else if (function.PartNumber == "FN__Rollerblind010")
            {
                map = new MapFnDuplineRollerblind(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnRollerblind010>(function));
            }
            else if (function.PartNumber == "FN__WindowControl010")
            {
                map = new MapFnDuplineWindowControl(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnWindowControl010>(function));
            }
            else if (function.PartNumber == "FN__LGT014")
            {
                map = new MapFnDuplineLightDimmable(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnLight014>(function));
            }
            else if (function.PartNumber == "FN__TemperatureRegulation010")
            {
                map = new MapFnDuplineTemperatureRegulation(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnTemperatureRegulation010>(function));
            }
            else if (function.PartNumber == "FN__Dpo001")
            {
                map = new MapFnDpo(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnDpo001>(function));
            }
            else if (function.PartNumber == "FN__Mzc001")
            {
                map = new MapFnMzc(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnMzc001>(function));
            }
            else if (function.PartNumber == "FN__HourCounting001")
            {
                map = new MapFnHourCounting(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnHourCounting001>(function));
            }
            else if (function.PartNumber == "FN__SmartLight")
            {
                // FN__SmartLight ends the else-if chain. Literals without a numeric suffix, like
                // this one, still need an exact match.
                map = new MapFnLightSmart(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSmartLight>(function));
            }

            // FN__Switch and FN__Program are tested with standalone ifs rather than as part of the
            // chain. Every literal in this method is different, so at most one test can succeed
            // for a given part number and the result matches a chained form. These two comparisons
            // simply also run after an earlier branch has already set map.
            if (function.PartNumber == "FN__Switch")
            {
                map = new MapFnSwitch(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnSwitch>(function));
            }

            // Like the check for FN__Switch, this runs whatever happened above. For a part number
            // matched earlier it compares false and leaves map as it was.
            if (function.PartNumber == "FN__Program")
            {
                map = new MapFnProgram(PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(function));
            }

            // Returns either the single map built above or null when no literal matched;
            // GetTemplate passes it on unchanged.
            return map;
        }
    }
}
