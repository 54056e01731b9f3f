/*
 * Picks and builds the ModbusMap that presents one installation element through the Modbus slave,
 * and chooses the map class from the kind of element it gets. GetTemplate is the only public
 * entry: a Module goes to GetModuleTemplate, which walks a long ordered chain of runtime type
 * tests and a few predicate tests, while a Function goes to GetFunctionTemplate, which switches on
 * the function's part number string. The packed-mode flag reaches only module maps, where it
 * becomes the register addressing mode unless a branch forces Packed. Before its final return,
 * each builder sets KindOfElement on any map it made, and an element with no matching entry yields
 * null. The class keeps no fields; the only outside state it reads is the installation singleton,
 * in the bus diagnostic case.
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
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.FunctionsMaps;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.LoRa;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Wi;
using FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.WiV2;
using FENTATIA.Model.PredefinedFunctions;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps
{
    /// <summary>
    /// Has only static methods and no fields, so it is used without an instance. The same element
    /// always takes the same branch, except in the bus diagnostic case, which also depends on what
    /// the installation holds at the time of the call.
    /// </summary>
    public static class MapTemplateFactory
    {
        /// <summary>
        /// Returns the map for a module or a function, or null for any other element. A null
        /// element also gives null, because a type pattern never matches null. isPackedMode
        /// defaults to false, which means unpacked module addressing, and it has no effect on
        /// functions.
        /// </summary>
        public static ModbusMap GetTemplate(AbstractElement element, bool isPackedMode = false)
        {
            // Module is tested before Function. An element that matched both patterns would
            // therefore always be treated as a module.
            if (element is Module mdl)
            {
                // Passes the caller's flag on unchanged; GetModuleTemplate turns it into a
                // ModuleRegisterAddressingMode.
                return GetModuleTemplate(mdl, isPackedMode);
            }
            if(element is Function fn)
            {
                // Function maps take no addressing mode, so whatever isPackedMode holds is dropped
                // on this path.
                return GetFunctionTemplate(fn);
            }
            // Reached for elements that are neither modules nor functions. Callers must read null
            // as meaning this element has no Modbus map.
            return null;
        }

        /// <summary>
        /// Chooses a function map by comparing the part number with each case label, exactly and
        /// with case sensitivity. A part number that matches no label, or a null part number,
        /// leaves ret null, and the method returns null. Each case fetches the function in its
        /// typed predefined form through GetAsPredefinedTypedFunction and hands that to the
        /// constructor of the matching map.
        /// </summary>
        private static ModbusMap GetFunctionTemplate(IFunction function)
        {
            // Stays null unless a case assigns it; the bus diagnostic case may also set it to null
            // explicitly.
            ModbusMap ret = null;

            // Labels must match character for character. A new version suffix such as
            // "FN__Timer004" needs its own case, or no map is built. The labels are not all of one
            // form: most begin with "FN__", the light group command label with "FN_". Each label
            // must therefore be copied exactly as the part number is written.
            switch (function.PartNumber)
            {
                // The light labels carry a numeric suffix that pairs with the typed class.
                // "FN__LGT002" is fetched as FnLight002 and goes to the on/off map, while 004, 005
                // and 014 each go to a different map further down.
                case "FN__LGT002":
                    ret = new MapFnLightOnOff(function.GetAsPredefinedTypedFunction<FnLight002>());
                    break;

                case "FN_LightGroupCommand001":
                    ret = new MapFnGroupLightCommand(function.GetAsPredefinedTypedFunction<FnGroupLightCommand001>());
                    break;

                case "FN__IntruderMain001":
                    ret = new MapFnIntruderMain(function.GetAsPredefinedTypedFunction<FnIntruderMain001>());
                    break;

                // The type argument must be the typed class of the label that matched. Here
                // "FN__IntruderSec002" is read as FnIntruderSec002 and given to the zone map, so
                // the label and the type change together. The main intruder function above uses
                // version 001.
                case "FN__IntruderSec002":
                    ret = new MapFnIntruderZone(function.GetAsPredefinedTypedFunction<FnIntruderSec002>());
                    break;

                case "FN__WaterAlarm001":
                    ret = new MapFnWaterAlarm(function.GetAsPredefinedTypedFunction<FnWaterAlarm001>());
                    break;

                case "FN__SmokeAlarm001":
                    ret = new MapFnSmokeAlarm(function.GetAsPredefinedTypedFunction<FnSmokeAlarm001>());
                    break;

                // The label and the typed class do not share a stem here: "FN__SIREN001" is
                // fetched as FnIntruderSiren001. Keep the two paired as written when editing.
                case "FN__SIREN001":
                    ret = new MapFnSiren(function.GetAsPredefinedTypedFunction<FnIntruderSiren001>());
                    break;

                // Roller blind versions 001 and 002 go to separate map classes, and version 010
                // further down goes to a third. The version digits decide the map, not the stem.
                case "FN__Rollerblind001":
                    ret = new MapFnRollerBlind01(function.GetAsPredefinedTypedFunction<FnRollerblind001>());
                    break;

                case "FN__Rollerblind002":
                    ret = new MapFnRollerBlind02(function.GetAsPredefinedTypedFunction<FnRollerblind002>());
                    break;

                case "FN__WindowControl001":
                    ret = new MapFnWindowControl(function.GetAsPredefinedTypedFunction<FnWindowControl001>());
                    break;

                // The temperature labels are zone 001, system heat 002 and system cool 001.
                // Because the heat label is version 002 and is fetched as
                // FnTemperatureSystemHeat002, a system heat function of any other version matches
                // nothing and gets no map.
                case "FN__TempZone001":
                    ret = new MapFnTempZone(function.GetAsPredefinedTypedFunction<FnTemperatureZone001>());
                    break;

                case "FN__TempSysHeat002":
                    ret = new MapFnTempSysHeat(function.GetAsPredefinedTypedFunction<FnTemperatureSystemHeat002>());
                    break;

                case "FN__TempSysCool001":
                    ret = new MapFnTempSysCool(function.GetAsPredefinedTypedFunction<FnTemperatureSystemCool001>());
                    break;

                // Each of the three timer versions has its own map class, and none falls back to
                // another. A timer function with an unlisted version therefore returns null.
                case "FN__Timer001":
                    ret = new MapFnTimer01(function.GetAsPredefinedTypedFunction<FnTimer001>());
                    break;

                case "FN__Timer002":
                    ret = new MapFnTimer02(function.GetAsPredefinedTypedFunction<FnTimer002>());
                    break;

                case "FN__Timer003":
                    ret = new MapFnTimer03(function.GetAsPredefinedTypedFunction<FnTimer003>());
                    break;

                case "FN__Sequence001":
                    ret = new MapFnSequence(function.GetAsPredefinedTypedFunction<FnSequence001>());
                    break;

                case "FN__CarHeating001":
                    ret = new MapFnCarHeating(function.GetAsPredefinedTypedFunction<FnCarHeating001>());
                    break;

                case "FN__Playback001":
                    ret = new MapFnPlayBack(function.GetAsPredefinedTypedFunction<FnPlayback001>());
                    break;

                // "FN__LGT004" builds MapFnLightDimmable, while "FN__LGT014" further down builds
                // MapFnDuplineLightDimmable. The two dimmable labels lead to different map classes
                // and cannot be swapped.
                case "FN__LGT004":
                    ret = new MapFnLightDimmable(function.GetAsPredefinedTypedFunction<FnLight004>());
                    break;

                case "FN__LGT005":
                    ret = new MapFnLightConst(function.GetAsPredefinedTypedFunction<FnLight005>());
                    break;

                case "FN__DimmerSequence001":
                    ret = new MapFnDimmerSequence(function.GetAsPredefinedTypedFunction<FnDimmerSequence001>());
                    break;

                case "FN__AnalogComparator001":
                    ret = new MapFnAnalogComp(function.GetAsPredefinedTypedFunction<FnAnalogComparator001>());
                    break;

                case "FN__Counter001":
                    ret = new MapFnCounter(function.GetAsPredefinedTypedFunction<FnCounter001>());
                    break;

                case "FN__Multigate001":
                    ret = new MapFnMultigate(function.GetAsPredefinedTypedFunction<FnMultigate001>());
                    break;

                case "FN__HourCounting001":
                    ret = new MapFnHourCounting(function.GetAsPredefinedTypedFunction<FnHourCounting001>());
                    break;

                // The "010" labels from here to the window control case select map classes whose
                // names carry Dupline. Only the label chooses them; nothing here checks which
                // network the function is on.
                case "FN__TemperatureRegulation010":
                    ret = new MapFnDuplineTemperatureRegulation(function.GetAsPredefinedTypedFunction<FnTemperatureRegulation010>());
                    break;

                case "FN__LGT014":
                    ret = new MapFnDuplineLightDimmable(function.GetAsPredefinedTypedFunction<FnLight014>());
                    break;

                case "FN__DigitalThermostat010":
                    ret = new MapFnDuplineDigitalThermostat(function.GetAsPredefinedTypedFunction<FnDigitalThermostat010>());
                    break;

                case "FN__Rollerblind010":
                    ret = new MapFnDuplineRollerblinds(function.GetAsPredefinedTypedFunction<FnRollerblind010>());
                    break;

                case "FN__WindowControl010":
                    ret = new MapFnDuplineWindowControl(function.GetAsPredefinedTypedFunction<FnWindowControl010>());
                    break;

                case "FN__AnalogueOutput001":
                    ret = new MapFnAnalogOutput(function.GetAsPredefinedTypedFunction<FnAnalogueOutput001>());
                    break;

                // Serial and TCP output bridges are separate labels with separate map classes.
                // Both are built like every other plain case.
                case "FN__ModbusOutputBridge001":
                    ret = new MapFnModbusGateway(function.GetAsPredefinedTypedFunction<FnModbusOutputBridge001>());
                    break;

                case "FN__ModbusTcpOutputBridge001":
                    ret = new MapFnModbusTcpGateway(function.GetAsPredefinedTypedFunction<FnModbusTcpOutputBridge001>());
                    break;

                case "FN__AnaloguePid001":
                    ret = new MapFnPidControl(function.GetAsPredefinedTypedFunction<FnAnaloguePid001>());
                    break;

                case "FN__MathAnalogue001":
                    ret = new MapFnMathAnalogue(function.GetAsPredefinedTypedFunction<FnMathAnalogue001>());
                    break;

                // The four twin output labels split on analogue versus digital and single versus
                // group, which gives four distinct map classes.
                case "FN__TwinAnalogueOutput001":
                    ret = new MapFnTwinAnalogueOutput(function.GetAsPredefinedTypedFunction<FnTwinAnalogueOutput001>());
                    break;

                case "FN__TwinDigitalOutput001":
                    ret = new MapFnTwinDigitalOutput(function.GetAsPredefinedTypedFunction<FnTwinDigitalOutput001>());
                    break;

                case "FN__TwinAnalogueOutputGroup001":
                    ret = new MapFnTwinAnalogueOutputGroup(function.GetAsPredefinedTypedFunction<FnTwinAnalogueOutputGroup001>());
                    break;

                case "FN__TwinDigitalOutputGroup001":
                    ret = new MapFnTwinDigitalOutputGroup(function.GetAsPredefinedTypedFunction<FnTwinDigitalOutputGroup001>());
                    break;

                case "FN__Dpo001":
                    ret = new MapFnDpo(function.GetAsPredefinedTypedFunction<FnDpo001>());
                    break;

                case "FN__Mzc001":
                    ret = new MapFnMzc(function.GetAsPredefinedTypedFunction<FnMzc001>());
                    break;

                case "FN__SystemFunction001":
                    ret = new MapFnSystemFunction(function.GetAsPredefinedTypedFunction<FnSystemFunction001>());
                    break;

                // Unlike every other case, this one consults the installation before it decides
                // whether to build a map at all.
                case "FN__BusDiagnostic":

                    // The typed function is needed first, because the sub-master it refers to is
                    // found through its SubMasterId value.
                    var fnBusDiagnostic = function.GetAsPredefinedTypedFunction<FnBusDiagnostic>();
                    // Looks the sub-master up in the installation singleton by that id and casts
                    // the result with as. An element of another type therefore yields null instead
                    // of throwing. What the indexer does for an unknown id is up to the
                    // installation class.
                    var subMaster = Installation.Installation.GetInstance()[fnBusDiagnostic.SubMasterId.Content.Value] as ModuleSubmasterBase;

                    // A map is built only when a sub-master was found and its network reports the
                    // Smart type. The null test comes first, so GetNetwork is never called on a
                    // missing sub-master. For example, a diagnostic that points at a sub-master on
                    // any other network type takes the else branch.
                    if (subMaster != null && subMaster.GetNetwork().NetworkType == Model.Common.NetworkTypes.Smart)
                    {
                        ret = new MapFnBusDiagnosticFunction(fnBusDiagnostic);
                    }
                    else
                    {
                        // The bus diagnostic function then has no Modbus map. The KindOfElement
                        // step below is skipped, and the caller receives null.
                        ret = null;
                    }

                    break;

                // The last four labels have no numeric suffix, so they match only those exact
                // words.
                case "FN__SmartLight":
                    ret = new MapFnSmartLight(function.GetAsPredefinedTypedFunction<FnSmartLight>());
                    break;

                case "FN__AstronomicalClock":
                    ret = new MapFnAstronomicalClock(function.GetAsPredefinedTypedFunction<FnAstronomicalClock>());
                    break;

                case "FN__Switch":
                    ret = new MapFnSwitch(function.GetAsPredefinedTypedFunction<FnSwitch>());
                    break;

                case "FN__Program":
                    ret = new MapFnProgram(function.GetAsPredefinedTypedFunction<FnProgram>());
                    break;
            }

            // Only a map that was built is tagged; a null result skips this step and is returned
            // as is.
            if (ret != null)
            {
                // Marks the map as coming from a function, which sets it apart from the module
                // maps that GetModuleTemplate tags with KindOfElement.Module.
                ret.KindOfElement = KindOfElement.Function;
            }

            return ret;
        }

        /// <summary>
        /// Chooses a module map by testing the module's runtime type against each listed class in
        /// turn. The first match wins, and later branches are never examined. Most branches pass
        /// the caller's addressing mode, some force Packed, and a few decide by predicate instead
        /// of by class. If nothing matches, the method returns null.
        /// </summary>
        private static ModbusMap GetModuleTemplate(Module module, bool isPackedMode)
        {
            // Remains null when no branch applies, and that is what the caller sees for an
            // unsupported module.
            ModbusMap ret = null;
            // For example, GetTemplate(module, true) gives Packed here and GetTemplate(module)
            // gives Unpacked, and most of the constructors below receive that value.
            ModuleRegisterAddressingMode mode = isPackedMode ? ModuleRegisterAddressingMode.Packed : ModuleRegisterAddressingMode.Unpacked;

            // An is test also matches derived classes, so order matters. If a listed class
            // inherits from one tested earlier, the earlier branch takes it. A new module class
            // must therefore go above any listed class it derives from. Each branch casts with as
            // after a successful is test, so the constructor never receives null from the cast.
            // Most branches pair a class with the map class of the same name plus a Map prefix.
            if (module is PNB4XLS4U)
            {
                // The classes whose names end in U are grouped near the top. Their counterparts
                // without the U appear only after the predicate branches further down, so each U
                // variant is tested first.
                ret = new MapPNB4XLS4U(module as PNB4XLS4U, mode);
            }
            else if (module is PNB4XPIR90U)
            { 
                ret = new MapPNB4XPIR90U(module as PNB4XPIR90U, mode);
            }
            else if(module is PNB5XLS4U)
            {
                ret = new MapPNB5XLS4U(module as PNB5XLS4U, mode);
            }
            else if (module is PNB5XPIR90U)
            {
                ret = new MapPNB5XPIR90U(module as PNB5XPIR90U, mode);
            }
            else if (module is PNBACCKEYPADDCU)
            {
                ret = new MapPNBACCKEYPADDCU(module as PNBACCKEYPADDCU, mode);
            }
            else if (module is PNBDARE13AU)
            { 
                ret = new MapPNBDARE13AU(module as PNBDARE13AU, mode);
            }
            else if(module is PNBDBINCON4U)
            {
                ret = new MapPNBDBINCON4U(module as PNBDBINCON4U, mode);
            }
            else if (module is PNBDBINCON8U)
            {
                ret = new MapPNBDBINCON8U(module as PNBDBINCON8U, mode);
            }
            else if (module is PNBDBIOCP8U)
            {
                ret = new MapPNBDBIOCP8U(module as PNBDBIOCP8U, mode);
            }
            else if (module is PNBDBIOCP8AU)
            {
                ret = new MapPNBDBIOCP8AU(module as PNBDBIOCP8AU, mode);
            }
            else if (module is PNBDDINCON4U)
            {
                ret = new MapPNBDDINCON4U(module as PNBDDINCON4U, mode);
            }
            else if (module is PNBEWLS1U)
            {
                ret = new MapPNBEWLS1U(module as PNBEWLS1U, mode);
            }
            else if (module is PNBEWLS2U)
            {
                ret = new MapPNBEWLS2U(module as PNBEWLS2U, mode);
            }
            else if (module is PNBEWLS3U)
            {
                ret = new MapPNBEWLS3U(module as PNBEWLS3U, mode);
            }
            else if (module is PNBEWLS4U)
            {
                ret = new MapPNBEWLS4U(module as PNBEWLS4U, mode);
            }
            else if (module is PNSH8158)
            {
                ret = new MapPNSH8158(module as PNSH8158, mode);
            }
            else if (module is PNBSBPIR90U)
            {
                ret = new MapPNBSBPIR90U(module as PNBSBPIR90U, mode);
            }
            else if(module is PNBSDPIR90U)
            {
                ret = new MapPNBSDPIR90U(module as PNBSDPIR90U, mode);
            }
            else if (module is PNBSFWATU)
            {
                ret = new MapPNBSFWATU(module as PNBSFWATU, mode);
            }
            else if (module is PNBSGSMOU)
            {
                ret = new MapPNBSGSMOU(module as PNBSGSMOU, mode);
            }
            else if (module is PNBSGSMOAU)
            {
                ret = new MapPNBSGSMOAU(module as PNBSGSMOAU, mode);
            }
            else if (module is PNBSHLUXU)
            {
                ret = new MapPNBSHLUXU(module as PNBSHLUXU, mode);
            }
            else if (module is PNBSITEMANAU)
            {
                ret = new MapPNBSITEMANAU(module as PNBSITEMANAU, mode);
            }
            else if (module is PNBSITEMANBU)
            {
                ret = new MapPNBSITEMANBU(module as PNBSITEMANBU, mode);
            }
            else if (module is PNBSNANEU)
            {
                ret = new MapPNBSNANEU(module as PNBSNANEU, mode);
            }
            else if (module is PNBSPPIR90xU)
            {
                ret = new MapPNBSPPIR90xU(module as PNBSPPIR90xU, mode);
            }
            else if (module is PNSH2D10V424)
            {
                // This run of classes whose names begin with PNSH continues down to the
                // PNSBQP360L24M branch. Each of them passes the caller's mode.
                ret = new MapPNSH2D10V424(module as PNSH2D10V424, mode);
            }
            else if (module is PNSH2D500WE230)
            {
                ret = new MapPNSH2D500WE230(module as PNSH2D500WE230, mode);
            }
            else if (module is PNSH2D500W1230)
            {
                ret = new MapPNSH2D500W1230(module as PNSH2D500W1230, mode);
            }
            else if (module is PNSH2INDI424)
            {
                ret = new MapPNSH2INDI424(module as PNSH2INDI424, mode);
            }
            else if (module is PNSH2RE16A2E230)
            {
                ret = new MapPNSH2RE16A2E230(module as PNSH2RE16A2E230, mode);
            }
            else if (module is PNSH2EM16A230)
            {
                ret = new MapPNSH2EM16A230(module as PNSH2EM16A230, mode);
            }
            else if (module is PNSH2RE16A4)
            {
                ret = new MapPNSH2RE16A4(module as PNSH2RE16A4, mode);
            }
            else if (module is PNSH2ROAC224)
            {
                ret = new MapPNSH2ROAC224(module as PNSH2ROAC224, mode);
            }
            else if (module is PNSH2RODC224)
            {
                ret = new MapPNSH2RODC224(module as PNSH2RODC224, mode);
            }
            else if (module is PNSH2SSTRI424)
            {
                ret = new MapPNSH2SSTRI424(module as PNSH2SSTRI424, mode);
            }
            else if (module is PNSHA4XLS4TH)
            {
                ret = new MapPNSHA4XLS4TH(module as PNSHA4XLS4TH, mode);
            }
            else if (module is PNSHA4XP90L)
            {
                ret = new MapPNSHA4XP90L(module as PNSHA4XP90L, mode);
            }
            else if (module is PNSHA4XTEMDIS)
            {
                ret = new MapPNSHA4XTEMDIS(module as PNSHA4XTEMDIS, mode);
            }
            else if (module is PNSHDRODC230)
            {
                ret = new MapPNSHDRODC230(module as PNSHDRODC230, mode);
            }
            else if (module is PNSHE5XLS4TH)
            {
                ret = new MapPNSHE5XLS4TH(module as PNSHE5XLS4TH, mode);
            }
            else if (module is PNSHE5XP90L)
            {
                ret = new MapPNSHE5XP90L(module as PNSHE5XP90L, mode);
            }
            else if (module is PNSHE5XTEMDIS)
            {
                ret = new MapPNSHE5XTEMDIS(module as PNSHE5XTEMDIS, mode);
            }
            else if (module is PNSHEKxTEMDIS)
            {
                ret = new MapPNSHEKxTEMDIS(module as PNSHEKxTEMDIS, mode);
            }
            else if (module is PNSHPOUTV224)
            {
                ret = new MapPNSHPOUTV224(module as PNSHPOUTV224, mode);
            }
            else if (module is PNSHPINT1P1)
            {
                ret = new MapPNSHPINT1P1(module as PNSHPINT1P1, mode);
            }
            else if (module is PNSHPINV2T1P124)
            {
                ret = new MapPNSHPINV2T1P124(module as PNSHPINV2T1P124, mode);
            }
            else if (module is PNSHPINA224)
            {
                ret = new MapPNSHPINA224(module as PNSHPINA224, mode);
            }
            else if (module is PNSHPINV324)
            {
                ret = new MapPNSHPINV324(module as PNSHPINV324, mode);
            }
            else if (module is PNSHSBP90L)
            {
                ret = new MapPNSHSBP90L(module as PNSHSBP90L, mode);
            }
            else if (module is PNSHSDP90L)
            {
                ret = new MapPNSHSDP90L(module as PNSHSDP90L, mode);
            }
            else if (module is PNSHSPP90Lx)
            {
                ret = new MapPNSHSPP90Lx(module as PNSHSPP90Lx, mode);
            }
            else if (module is PNSHSQP360L)
            {
                ret = new MapPNSHSQP360L(module as PNSHSQP360L, mode);
            }
            else if (module is PNSBQP360L24M)
            {
                ret = new MapPNSBQP360L24M(module as PNSBQP360L24M, mode);
            }
            else if(module is PNSBQP360L24MF)
            {
                // This class and the one in the next branch always use Packed addressing, whatever
                // isPackedMode says.
                return new MapPNSBQP360L24MF(module as PNSBQP360L24MF, ModuleRegisterAddressingMode.Packed);
            }
            else if (module is PNSBQP360L24MFO)
            {
                return new MapPNSBQP360L24MFO(module as PNSBQP360L24MFO, ModuleRegisterAddressingMode.Packed);
            }
            else if (module is PNSHQP360L7M)
            {
                // The PNSHQP360L7M variants go back to the caller's mode, unlike the two
                // PNSBQP360L24 variants just above them.
                ret = new MapPNSHQP360L7M(module as PNSHQP360L7M, mode);
            }
            else if (module is PNSHQP360L7MF)
            {
                ret = new MapPNSHQP360L7MF(module as PNSHQP360L7MF, mode);
            }
            else if (module is PNSHQP360L7MFO)
            {
                ret = new MapSHQP360L7MFO(module as PNSHQP360L7MFO, mode);
            }
            else if (module is PNSHDWRE16AE230)
            {
                ret = new MapPNSHDWRE16AE230(module as PNSHDWRE16AE230, mode);
            }
            else if (module is PNSHDWEM16A230)
            {
                ret = new MapPNSHDWEM16A230(module as PNSHDWEM16A230, mode);
            }
            else if (module is PNSHE5XWLS4)
            {
                ret = new MapPNSHE5XWLS4(module as PNSHE5XWLS4, mode);
            }
            else if (module is PNSHA4XWLS4)
            {
                ret = new MapPNSHA4XWLS4(module as PNSHA4XWLS4, mode);
            }
            else if (module is PNBDAINVOLU)
            {
                ret = new MapPNBDAINVOLU(module as PNBDAINVOLU, mode);
            }
            else if (module is PNSHA4XLS4P90L)
            {
                ret = new MapPNSHA4XLS4P90L(module as PNSHA4XLS4P90L, mode);
            }
            else if (module is PNSHE5XLS4P90L)
            {
                ret = new MapPNSHE5XLS4P90L(module as PNSHE5XLS4P90L, mode);
            }
            else if (module is PNSH2RE1A424)
            {
                ret = new MapPNSH2RE1A424(module as PNSH2RE1A424, mode);
            }
            else if (module is PNSHPINNI2)
            {
                ret = new MapPNSHPINNI2(module as PNSHPINNI2, mode);
            }
            else if (module is PNSHA4XP150)
            {
                ret = new MapPNSHA4XP150(module as PNSHA4XP150, mode);
            }
            else if (module is PNSHA4XP150L)
            {
                ret = new MapPNSHA4XP150L(module as PNSHA4XP150L, mode);
            }
            else if (module is PNSHE5XP150)
            {
                ret = new MapPNSHE5XP150(module as PNSHE5XP150, mode);
            }
            else if (module is PNSHE5XP150L)
            {
                ret = new MapPNSHE5XP150L(module as PNSHE5XP150L, mode);
            }
            else if (module is PNSHSUCOTL)
            {
                // The PNSHSU classes from here to PNSHSUTHD each map one to one onto their own map
                // class, all in the caller's mode.
                ret = new MapPNSHSUCOTL(module as PNSHSUCOTL, mode);
            }
            else if (module is PNSHSUCOTHL)
            {
                ret = new MapPNSHSUCOTHL(module as PNSHSUCOTHL, mode);
            }
            else if (module is PNSHSUT)
            {
                ret = new MapPNSHSUT(module as PNSHSUT, mode);
            }
            else if (module is PNSHSUCOT)
            {
                ret = new MapPNSHSUCOT(module as PNSHSUCOT, mode);
            }
            else if (module is PNSHSUCOTH)
            {
                ret = new MapPNSHSUCOTH(module as PNSHSUCOTH, mode);
            }
            else if (module is PNSHSUTH)
            {
                ret = new MapPNSHSUTH(module as PNSHSUTH, mode);
            }
            else if (module is PNSHSUCOTD)
            {
                ret = new MapPNSHSUCOTD(module as PNSHSUCOTD, mode);
            }
            else if (module is PNSHSUCOTHD)
            {
                ret = new MapPNSHSUCOTHD(module as PNSHSUCOTHD, mode);
            }
            else if (module is PNSHSUTD)
            {
                ret = new MapPNSHSUTD(module as PNSHSUTD, mode);
            }
            else if (module is PNSHSUTHD)
            {
                ret = new MapPNSHSUTHD(module as PNSHSUTHD, mode);
            }
            else if (module is PNSHG503WLS6)
            {
                // Each PNSHG class from here to PNSHG503WSLT has its own map class and takes the
                // caller's mode. Their order among themselves changes the result only if one of
                // them derives from another.
                ret = new MapPNSHG503WLS6(module as PNSHG503WLS6, mode);
            }
            else if (module is PNSHG503BLS6)
            {
                ret = new MapPNSHG503BLS6(module as PNSHG503BLS6, mode);
            }
            else if (module is PNSHG060WLS4)
            {
                ret = new MapPNSHG060WLS4(module as PNSHG060WLS4, mode);
            }
            else if (module is PNSHG060BLS4)
            {
                ret = new MapPNSHG060BLS4(module as PNSHG060BLS4, mode);
            }
            else if (module is PNSHG503WSLD)
            {
                ret = new MapPNSHG503WSLD(module as PNSHG503WSLD, mode);
            }
            else if (module is PNSHG503BSLD)
            {
                ret = new MapPNSHG503BSLD(module as PNSHG503BSLD, mode);
            }
            else if (module is PNSHG060WSLD)
            {
                ret = new MapPNSHG060WSLD(module as PNSHG060WSLD, mode);
            }
            else if (module is PNSHG060BSLD)
            {
                ret = new MapPNSHG060BSLD(module as PNSHG060BSLD, mode);
            }
            else if (module is PNSHG060BSLT)
            {
                ret = new MapPNSHG060BSLT(module as PNSHG060BSLT, mode);
            }
            else if (module is PNSHG060WSLT)
            {
                ret = new MapPNSHG060WSLT(module as PNSHG060WSLT, mode);
            }
            else if (module is PNSHG503BSLT)
            {
                ret = new MapPNSHG503BSLT(module as PNSHG503BSLT, mode);
            }
            else if (module is PNSHG503WSLT)
            {
                ret = new MapPNSHG503WSLT(module as PNSHG503WSLT, mode);
            }
            else if (module is PNSB2DALI230)
            {
                ret = new MapPNSB2DALI230(module as PNSB2DALI230, mode);
            }
            else if (module is PNSB2DALIT8230)
            {
                ret = new MapPNSB2DALIT8230(module as PNSB2DALIT8230, mode);
            }
            else if (module is PNSHDWWISEN)
            {
                ret = new MapPNSHDWWISEN(module as PNSHDWWISEN, mode);
            }
            else if (module is PNSHDWWISENIN1)
            {
                ret = new MapPNSHDWWISENIN1(module as PNSHDWWISENIN1, mode);
            }
            else if (module is PNSHPINCNT4)
            {
                ret = new MapPNSHPINCNT4(module as PNSHPINCNT4, mode);
            }
            else if (module is PNSHPINCNTS04)
            {
                ret = new MapPNSHPINCNTS04(module as PNSHPINCNTS04, mode);
            }
            else if (module is PNSB2REP230)
            {
                ret = new MapPNSB2REP230(module as PNSB2REP230, mode);
            }
            else if (module is PNSHA4XLS2TEMDIS)
            {
                ret = new MapPNSHA4XLS2TEMDIS(module as PNSHA4XLS2TEMDIS, mode);
            }
            else if(module is PNSHE5XLS2TEMDIS)
            {
                ret = new MapPNSHE5XLS2TEMDIS(module as PNSHE5XLS2TEMDIS, mode);
            }
            else if (module is PNSHA4XLS2TEMDISU)
            {
                ret = new MapPNSHA4XLS2TEMDISU(module as PNSHA4XLS2TEMDISU, mode);
            }
            else if (module is PNSHE5XLS2TEMDISU)
            {
                ret = new MapPNSHE5XLS2TEMDISU(module as PNSHE5XLS2TEMDISU, mode);
            }
            else if (module is PNSBB4I)
            {
                ret = new MapPNSBB4I(module as PNSBB4I, mode);
            }
            else if(module is PNSBB2I)
            {
                ret = new MapPNSBB2I(module as PNSBB2I, mode);
            }
            else if (module is PNSBB4I2O230T)
            {
                ret = new MapPNSBB4I2O230T(module as PNSBB4I2O230T, mode);
            }
            else if (module is PNSBB4I2O24T)
            {
                ret = new MapPNSBB4I2O24T(module as PNSBB4I2O24T, mode);
            }
            else if (module is PNSBB4I2O230T6)
            {
                ret = new MapPNSBB4I2O230T6(module as PNSBB4I2O230T6, mode);
            }
            else if (module is PNSBB4I2O24T6)
            {
                ret = new MapPNSBB4I2O24T6(module as PNSBB4I2O24T6, mode);
            }
            else if (module is PNSBB4I2O230B)
            {
                ret = new MapPNSBB4I2O230B(module as PNSBB4I2O230B, mode);
            }
            else if (module is PNSBB4I2O24B)
            {
                ret = new MapPNSBB4I2O24B(module as PNSBB4I2O24B, mode);
            }
            else if (module is PNSBB4I2O230T6TB)
            {
                ret = new MapPNSBB4I2O230T6TB(module as PNSBB4I2O230T6TB, mode);
            }
            else if (module is PNSBB4I2O24T6TB)
            {
                ret = new MapPNSBB4I2O24T6TB(module as PNSBB4I2O24T6TB, mode);
            }
            else if (module is PNSHJWRE10AE230)
            {
                ret = new MapPNSHJWRE10AE230(module as PNSHJWRE10AE230, mode);
            }
            else if (module is PNSHJWRE10AE115)
            {
                ret = new MapPNSHJWRE10AE115(module as PNSHJWRE10AE115, mode);
            }
            else if (module is PNSHJWRE10AEBLS230)
            {
                ret = new MapPNSHJWRE10AEBLS230(module as PNSHJWRE10AEBLS230, mode);
            }
            else if (module is PNSHJWRE10AEWLS230)
            {
                ret = new MapPNSHJWRE10AEWLS230(module as PNSHJWRE10AEWLS230, mode);
            }
            else if (module is PNSHJWEM16A230)
            {
                ret = new MapPNSHJWEM16A230(module as PNSHJWEM16A230, mode);
            }
            else if (module is PNSHJWEM16A115)
            {
                ret = new MapPNSHJWEM16A115(module as PNSHJWEM16A115, mode);
            }
            else if (module is PNSHJWD200WE230)
            {
                ret = new MapPNSHJWD200WE230(module as PNSHJWD200WE230, mode);
            }
            else if (module is PNSHJWD200WE115)
            {
                ret = new MapPNSHJWD200WE115(module as PNSHJWD200WE115, mode);
            }
            else if (module is PNSHJWD200WEBLS230)
            {
                ret = new MapPNSHJWD200WEBLS230(module as PNSHJWD200WEBLS230, mode);
            }
            else if (module is PNSHJWD200WEWLS230)
            {
                ret = new MapPNSHJWD200WEWLS230(module as PNSHJWD200WEWLS230, mode);
            }
            else if (module is PNSHE5XWLS4WF)
            {
                ret = new MapPNSHE5XWLS4WF(module as PNSHE5XWLS4WF, mode);
            }
            else if (module is PNSHE5XWLS4BF)
            {
                ret = new MapPNSHE5XWLS4BF(module as PNSHE5XWLS4BF, mode);
            }
            else if (module is PNSHE5XWLS4BFT)
            {
                ret = new MapPNSHE5XWLS4BFT(module as PNSHE5XWLS4BFT, mode);
            }
            else if (module is PNSHE5XWLS4WFT)
            {
                ret = new MapPNSHE5XWLS4WFT(module as PNSHE5XWLS4WFT, mode);
            }
            else if (module is PNSBP2DIW48524)
            {
                ret = new MapPNSBP2DIW48524(module as PNSBP2DIW48524, mode);
            }
            else if (module is PNSBP2WREP230)
            {
                ret = new MapPNSBP2WREP230(module as PNSBP2WREP230, mode);
            }
            else if (module is PNSBPSMWBAT)
            {
                ret = new MapPNSBPSMWBAT(module as PNSBPSMWBAT, mode);
            }
            else if (module is PNSBB4I2O230)
            {
                ret = new MapPNSBB4I2O230(module as PNSBB4I2O230, mode);
            }
            else if (module is PNSBB4I2O24)
            {
                ret = new MapPNSBB4I2O24(module as PNSBB4I2O24, mode);
            }
            else if (module is PNSHJWINS04230)
            {
                ret = new MapPNSHJWINS04230(module as PNSHJWINS04230, mode);
            }
            else if (module is PNSHJWINS04115)
            {
                ret = new MapPNSHJWINS04115(module as PNSHJWINS04115, mode);
            }
            else if (module.IsDriverDct())
            {
                // The map receives the module as the base Module type, because no specific class
                // is tested in this branch.
                ret = new MapPNDriverDct(module, ModuleRegisterAddressingMode.Packed);
            }
            else if(module.PartNumber.IsOldDriverDctRtu())
            {
                // Modules whose part number satisfies IsOldDriverDctRtu share the map class of the
                // branch above, also in Packed mode.
                ret = new MapPNDriverDct(module, ModuleRegisterAddressingMode.Packed);
            }
            else if (module.PartNumber.IsVModuleModbus())
            {
                // MapPNVModuleModbus01 also takes the plain Module and a fixed Packed mode. The
                // IsVModuleModbus part-number test alone decides this branch.
                ret = new MapPNVModuleModbus01(module, ModuleRegisterAddressingMode.Packed);
            }
            else if(module is PNB4XLS4)
            {
                ret = new MapPNB4XLS4(module as PNB4XLS4, mode);
            }
            else if (module is PNB5XLS4)
            {
                ret = new MapPNB5XLS4(module as PNB5XLS4, mode);
            }
            else if (module is PNBFWLS4)
            {
                ret = new MapPNBFWLS4(module as PNBFWLS4, mode);
            }
            else if (module is PNBOWLS4)
            {
                ret = new MapPNBOWLS4(module as PNBOWLS4, mode);
            }
            else if (module is PNBEWLS4)
            {
                ret = new MapPNBEWLS4(module as PNBEWLS4, mode);
            }
            else if (module is PNBEWLS3)
            {
                ret = new MapPNBEWLS3(module as PNBEWLS3, mode);
            }
            else if (module is PNBEWLS2)
            {
                ret = new MapPNBEWLS2(module as PNBEWLS2, mode);
            }
            else if (module is PNBEWLS1)
            {
                ret = new MapPNBEWLS1(module as PNBEWLS1, mode);
            }
            else if (module is PNBPCINCON2)
            {
                ret = new MapPNBPCINCON2(module as PNBPCINCON2, mode);
            }
            else if (module is PNBPCINCON2A)
            {
                ret = new MapPNBPCINCON2A(module as PNBPCINCON2A, mode);
            }
            else if (module is PNB4XPIR90)
            {
                ret = new MapPNB4XPIR90(module as PNB4XPIR90, mode);
            }
            else if (module is PNB5XPIR90)
            {
                ret = new MapPNB5XPIR90(module as PNB5XPIR90, mode);
            }
            else if (module is PNBFWPIR90)
            {
                ret = new MapPNBFWPIR90(module as PNBFWPIR90, mode);
            }
            else if (module is PNBOWPIR90)
            {
                ret = new MapPNBOWPIR90(module as PNBOWPIR90, mode);
            }
            else if (module is PNBOWPIR90A)
            {
                ret = new MapPNBOWPIR90A(module as PNBOWPIR90A, mode);
            }
            else if (module is PNBSBPIR90)
            {
                ret = new MapPNBSBPIR90(module as PNBSBPIR90, mode);
            }
            else if (module is PNBSDPIR90)
            {
                ret = new MapPNBSDPIR90(module as PNBSDPIR90, mode);
            }
            else if (module is PNBSDPIR90A)
            {
                ret = new MapPNBSDPIR90A(module as PNBSDPIR90A, mode);
            }
            else if (module is PNBELPIR90)
            {
                ret = new MapPNBELPIR90(module as PNBELPIR90, mode);
            }
            else if (module is PNBSPPIR90)
            {
                ret = new MapPNBSPPIR90(module as PNBSPPIR90, mode);
            }
            else if (module is PNBSPPIR90A)
            {
                ret = new MapPNBSPPIR90A(module as PNBSPPIR90A, mode);
            }
            else if (module is PNBSQPIR360)
            {
                ret = new MapPNBSQPIR360(module as PNBSQPIR360, mode);
            }
            else if (module is PNBH4RE16A4230)
            {
                ret = new MapPNBH4RE16A4230(module as PNBH4RE16A4230, mode);
            }
            else if (module is PNBH4RE16A8230)
            {
                ret = new MapPNBH4RE16A8230(module as PNBH4RE16A8230, mode);
            }
            else if (module is PNBH8RE20A4230)
            {
                ret = new MapPNBH8RE20A4230(module as PNBH8RE20A4230, mode);
            }
            else if (module is PNBFWHUM)
            {
                ret = new MapPNBFWHUM(module as PNBFWHUM, mode);
            }
            else if (module is PNBOWHUM)
            {
                ret = new MapPNBOWHUM(module as PNBOWHUM, mode);
            }
            else if (module is PNBSHLUXA)
            {
                ret = new MapPNBSHLUXA(module as PNBSHLUXA, mode);
            }
            else if (module is PNBSHLUXB)
            {
                ret = new MapPNBSHLUXB(module as PNBSHLUXB, mode);
            }
            else if (module is PNBSGSMO)
            {
                ret = new MapPNBSGSMO(module as PNBSGSMO, mode);
            }
            else if (module is PNBSGSMOA)
            {
                ret = new MapPNBSGSMOA(module as PNBSGSMOA, mode);
            }
            else if (module is PNBSFWAT)
            {
                ret = new MapPNBSFWAT(module as PNBSFWAT, mode);
            }
            else if (module is PNBSKMAG)
            {
                ret = new MapPNBSKMAG(module as PNBSKMAG, mode);
            }
            else if (module is PNBSAIND)
            {
                ret = new MapPNBSAIND(module as PNBSAIND, mode);
            }
            else if (module is PNBSAINDA)
            {
                ret = new MapPNBSAINDA(module as PNBSAINDA, mode);
            }
            else if (module is PNBSEMAG)
            {
                ret = new MapPNBSEMAG(module as PNBSEMAG, mode);
            }
            else if (module is PNBSEMAGA)
            {
                ret = new MapPNBSEMAGA(module as PNBSEMAGA, mode);
            }
            else if (module is PNBDARE13A)
            {
                ret = new MapPNBDARE13A(module as PNBDARE13A, mode);
            }
            else if (module is PNBDERE13A)
            {
                ret = new MapPNBDERE13A(module as PNBDERE13A, mode);
            }
            else if (module is PNBDASSTRI1)
            {
                ret = new MapPNBDASSTRI1(module as PNBDASSTRI1, mode);
            }
            else if (module is PNBDAINVOL)
            {
                ret = new MapPNBDAINVOL(module as PNBDAINVOL, mode);
            }
            else if (module is PNBH2SEP230)
            {
                ret = new MapPNBH2SEP230(module as PNBH2SEP230, mode);
            }
            else if (module is PNBDDINCON4)
            {
                ret = new MapPNBDDINCON4(module as PNBDDINCON4, mode);
            }
            else if (module is PNBDBINCON4)
            {
                ret = new MapPNBDBINCON4(module as PNBDBINCON4, mode);
            }
            else if (module is PNBDBINCON8)
            {
                ret = new MapPNBDBINCON8(module as PNBDBINCON8, mode);
            }
            else if (module is PNBDBIOCP8)
            {
                ret = new MapPNBDBIOCP8(module as PNBDBIOCP8, mode);
            }
            else if (module is PNBDBIOCP8A)
            {
                ret = new MapPNBDBIOCP8A(module as PNBDBIOCP8A, mode);
            }
            else if (module is PNG43111120)
            {
                ret = new MapPNG43111120(module as PNG43111120, mode);
            }
            else if (module is PNBSITEMANA)
            {
                ret = new MapPNBSITEMANA(module as PNBSITEMANA, mode);
            }
            else if (module is PNBELTEMANA)
            {
                ret = new MapPNBELTEMANA(module as PNBELTEMANA, mode);
            }
            else if (module is PNBFWTEMANA)
            {
                ret = new MapPNBFWTEMANA(module as PNBFWTEMANA, mode);
            }
            else if (module is PNBOWTEMANA)
            {
                ret = new MapPNBOWTEMANA(module as PNBOWTEMANA, mode);
            }
            else if (module is PNBFWTEMTHE)
            {
                ret = new MapPNBFWTEMTHE(module as PNBFWTEMTHE, mode);
            }
            else if (module is PNBOWTEMTHE)
            {
                ret = new MapPNBOWTEMTHE(module as PNBOWTEMTHE, mode);
            }
            else if (module is PNBACCKEYPADDC)
            {
                ret = new MapPNBACCKEYPADDC(module as PNBACCKEYPADDC, mode);
            }
            else if (module is PNB4XTEMDIS)
            {
                ret = new MapPNB4XTEMDIS(module as PNB4XTEMDIS, mode);
            }
            else if (module is PNB5XTEMDIS)
            {
                ret = new MapPNB5XTEMDIS(module as PNB5XTEMDIS, mode);
            }
            else if (module is PNBEWTEMDIS)
            {
                ret = new MapPNBEWTEMDIS(module as PNBEWTEMDIS, mode);
            }
            else if (module is PNBFWTEMDIS)
            {
                ret = new MapPNBFWTEMDIS(module as PNBFWTEMDIS, mode);
            }
            else if (module is PNBOWTEMDIS)
            {
                ret = new MapPNBOWTEMDIS(module as PNBOWTEMDIS, mode);
            }
            else if (module is PNBSNANE)
            {
                ret = new MapPNBSNANE(module as PNBSNANE, mode);
            }
            else if (module is PNBH4SSTRI8230)
            {
                ret = new MapPNBH4SSTRI8230(module as PNBH4SSTRI8230, mode);
            }
            else if (module is PNBSMCAPSTD1)
            {
                ret = new MapPNBSMCAPSTD1(module as PNBSMCAPSTD1, mode);
            }
            else if (module is PNG34396470230)
            {
                ret = new MapPNG34396470230(module as PNG34396470230, mode);
            }
            else if (module is PNSBPSUSL)
            {
                ret = new MapPNSBPSUSL(module as PNSBPSUSL, mode);
            }
            else if (module is PNSBPSUSL15)
            {
                ret = new MapPNSBPSUSL15(module as PNSBPSUSL15, mode);
            }
            else if (module is PNSBPSUSL30)
            {
                ret = new MapPNSBPSUSL30(module as PNSBPSUSL30, mode);
            }
            else if (module is PNSBPSUSL45)
            {
                ret = new MapPNSBPSUSL45(module as PNSBPSUSL45, mode);
            }
            else if (module is PNSBPILED)
            {
                ret = new MapPNSBPILED(module as PNSBPILED, mode);
            }
            else if (module is PNSB2DI48524)
            {
                ret = new MapPNSB2DI48524(module as PNSB2DI48524, mode);
            }
            else if (module is PNSBPSUSCNT)
            {
                ret = new MapPNSBPSUSCNT(module as PNSBPSUSCNT, mode);
            }
            else if(module is ModuleSubMaster && !module.PartNumber.IsSubMasterCom() && !module.PartNumber.IsSubMasterTcpIp())
            {
                ret = new MapModuleSubMaster(module as ModuleSubMaster, mode);
            }
            else if(module is ModuleSubMasterLoRa)
            {
                ret = new MapModuleSubMasterLoRa(module as ModuleSubMasterLoRa, mode);
            }
            else if(module is ModuleSubMasterCarPark)
            {
                ret = new MapModuleSubMasterCarPark(module as ModuleSubMasterCarPark, mode);
            }
            else if(module.IsLoRa())
            {
                ret = new MapModuleLoRa(module, ModuleRegisterAddressingMode.Packed);
            }
            
            // Same ending as GetFunctionTemplate: only a map that was built is tagged, here as a
            // module.
            if (ret != null)
            {
                ret.KindOfElement = KindOfElement.Module;
            }

            // Null here means the module fell through every branch, and callers of GetTemplate
            // must check for it.
            return ret;
        }
    }
}
