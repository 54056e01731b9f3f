/*
 * Compiles one smart-light function: it resets the module data in ModuleInfo, reads the
 * configuration flags once, and lets those flags decide which link groups must hold at least one
 * signal. With output balancing on, the output links are sorted by output type into a main and two
 * slave module lists, each with a DALI short address. The number of fast outputs is then set
 * either from a glass dimmer link or from the command actions via CalculateFastOutputs, which only
 * ever raises FastOutputs. Missing links are logged as warnings or info and never abort the
 * compile, and the local RTC activities are compiled last.
 */
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Compile;
using Logger = FENTATIA.Localization.Keys.Logger;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;

namespace FENTATIA.Model.Compile.Functions
{
    /// <summary>
    /// Compile des Funktionen.
    /// </summary>
    public static class CompileSmartLight
    {

        /// <summary>
        /// Unlike the other compilers here, this takes a single function instead of scanning the
        /// project; a function that isn't an FnSmartLight after the FunHelper cast returns before
        /// ModuleInfo is touched.
        /// </summary>
        public static void Compile(IFunction iFun)
        {
            var fun = FunHelper.GetAsPredefinedFunction(iFun) as FnSmartLight;

            if (fun == null)
                return;

            //clear variables
            fun.ModuleInfo.NeedMain.Value = false;
            fun.ModuleInfo.NeedSlave1.Value = false;
            fun.ModuleInfo.NeedSlave2.Value = false;
            // FastOutputs starts at 0 because CalculateFastOutputs only ever raises it; a value
            // left from an earlier compile would otherwise survive.
            fun.ModuleInfo.FastOutputs.Value = 0;
            // The module lists are cleared because the output loop below only adds to them;
            // without this, a second compile would add each DALI id again.
            fun.ModuleInfo.ModuleMainList.Clear();
            fun.ModuleInfo.ModuleSlave1List.Clear();
            fun.ModuleInfo.ModuleSlave2List.Clear();
            fun.ModuleInfo.LightIdMain.Value = -1;
            fun.ModuleInfo.LightIdSlave1.Value = -1;
            fun.ModuleInfo.LightIdSlave2.Value = -1;
            // -1 is the same value the output loop stores when a link's short address can't be
            // resolved.
            fun.ModuleInfo.SaDaliMain.Value = -1;
            fun.ModuleInfo.SaDaliSlave1.Value = -1;
            fun.ModuleInfo.SaDaliSlave2.Value = -1;

            //ref. flags
            var flags = (SmartLightEnum.CfgFlagEnum)fun.Flags.Content.Value;

            // Command links are compiled whatever the flags; the fast-output loop further down
            // reads fun.LocalCommands.LinksList without calling LoadLinks on it, unlike the output
            // and glass-dimmer groups.
            if (!CompileHelper.CompileLinks(fun, fun.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)))
                LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, fun.RawFunction);
            // Modules and fast outputs are derived only under OutputBalance; without it,
            // ModuleInfo keeps the cleared values from above, with all Need flags false and
            // FastOutputs 0.
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.OutputBalance))
            {
                fun.LocalOutputs.LoadLinks();
                foreach (var linkBalance in fun.LocalOutputs.LinksList)
                {
                    // Only LinkOutputType links are sorted into modules; any other link type in
                    // the group is skipped.
                    if (linkBalance is LinkOutputType linkBalanceType)
                    {
                        // Both ids stay -1 when the linked element isn't a signal, has no
                        // provider, or isn't a DALI T8 signal or known group, and that -1 is still
                        // added to the module list below.
                        int daliId = -1;
                        int saId = -1;
                        if (Project.GetElement(linkBalanceType.Id) is ISignal sig && sig.Provider != null)
                        {
                            // The module entry is the UId of the signal's provider, not of the
                            // signal itself.
                            daliId = sig.Provider.UId;

                            SignalOptionBase sigOption = sig.GetSignalAdvanceProperty();

                            if (sigOption is DaliT8Signal sigDali)
                            {
                                saId = sigDali.Sa.Value;
                            }
                            else if (sigOption is DaliT8Group)
                            {
                                // Each of the sixteen group object types maps to 64 plus its group
                                // number, e.g. Grp00 gives 64, Grp07 gives 71 and Grp15 gives 79;
                                // a DaliT8Group with any other object type leaves saId at -1.
                                if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp00)
                                    saId = 64;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp01)
                                    saId = 65;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp02)
                                    saId = 66;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp03)
                                    saId = 67;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp04)
                                    saId = 68;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp05)
                                    saId = 69;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp06)
                                    saId = 70;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp07)
                                    saId = 71;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp08)
                                    saId = 72;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp09)
                                    saId = 73;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp10)
                                    saId = 74;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp11)
                                    saId = 75;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp12)
                                    saId = 76;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp13)
                                    saId = 77;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp14)
                                    saId = 78;
                                else if (sig.ObjectType == ObjectTypes.ObjEnum.SB2DALIT8230Grp15)
                                    saId = 79;
                            }
                        }

                        // OutputType 0 feeds the main module, 1 slave 1 and 2 slave 2; any other
                        // value drops the link. Each link adds an entry, but the short address is
                        // overwritten, so with two main links whose addresses are 5 and then 67,
                        // SaDaliMain ends as 67.
                        if (linkBalanceType.OutputType == 0)
                        {
                            fun.ModuleInfo.ModuleMainList.Add(daliId);
                            fun.ModuleInfo.SaDaliMain.Value = saId;
                        }
                        else if (linkBalanceType.OutputType == 1)
                        {
                            fun.ModuleInfo.ModuleSlave1List.Add(daliId);
                            fun.ModuleInfo.SaDaliSlave1.Value = saId;
                        }
                        else if (linkBalanceType.OutputType == 2)
                        {
                            fun.ModuleInfo.ModuleSlave2List.Add(daliId);
                            fun.ModuleInfo.SaDaliSlave2.Value = saId;
                        }
                    }
                }

                // check modules links
                fun.ModuleInfo.NeedMain.Value = fun.ModuleInfo.ModuleMainList.Any();
                // NeedMain mirrors whether any main output was found, and an empty main list is
                // only a warning, so compiling continues.
                if (!fun.ModuleInfo.ModuleMainList.Any())
                    LogHelper.LogWarning(Logger.SmartLight.NoAnyOutputSignals, fun.RawFunction);

                // Slave lists are only evaluated when their zone flag is set: without
                // ZonesBalance, NeedSlave1 stays false even if type-1 links were collected, and
                // SelectZone2First governs slave 2 the same way.
                if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.ZonesBalance))
                {
                    fun.ModuleInfo.NeedSlave1.Value = fun.ModuleInfo.ModuleSlave1List.Any();
                    if (!fun.ModuleInfo.ModuleSlave1List.Any())
                        LogHelper.LogWarning(Logger.SmartLight.NoAnyZone1OutputSignals, fun.RawFunction);
                }

                if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.SelectZone2First))
                {
                    fun.ModuleInfo.NeedSlave2.Value = fun.ModuleInfo.ModuleSlave2List.Any();
                    if (!fun.ModuleInfo.ModuleSlave2List.Any())
                        LogHelper.LogWarning(Logger.SmartLight.NoAnyZone2OutputSignals, fun.RawFunction);
                }

                // check if glassdimmer link exist when dvp2 enabled
                if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.GlassDimmerPhase2))
                {
                    fun.LocalGlassDimmer.LoadLinks();
                    // Any glass-dimmer link fixes FastOutputs at 5, above the highest value
                    // CalculateFastOutputs can give (4), and in this branch the command actions
                    // aren't scanned at all; the links are only counted, not read.
                    if (fun.LocalGlassDimmer.LinksList.Count > 0)
                        fun.ModuleInfo.FastOutputs.Value = 5;
                    else
                        LogHelper.LogWarning(Logger.SmartLight.NoAnyGlassDimmerInterfaceHasBeenLinked, fun.RawFunction);
                }
                else
                {
                    // Without the second-phase glass dimmer, the fast-output count becomes the
                    // largest value any command action asks for: push links contribute their
                    // Rising and VeryLong actions, switch and value links their Rising and Falling
                    // actions, and other link types nothing.
                    foreach (var link in fun.LocalCommands.LinksList)
                    {
                        if (link is LinkPush)
                        {
                            var linkPush = link as LinkPush;

                            // The as cast gives null for actions that aren't ActionSmartLight,
                            // which CalculateFastOutputs ignores.
                            CalculateFastOutputs(linkPush.Rising as ActionSmartLight, fun);
                            CalculateFastOutputs(linkPush.VeryLong as ActionSmartLight, fun);
                        }
                        else if (link is LinkSwitch)
                        {
                            var linkSwitch = link as LinkSwitch;
                            CalculateFastOutputs(linkSwitch.Rising as ActionSmartLight, fun);
                            CalculateFastOutputs(linkSwitch.Falling as ActionSmartLight, fun);

                        }
                        else if (link is LinkValue)
                        {
                            var linkValue = link as LinkValue;
                            CalculateFastOutputs(linkValue.Rising as ActionSmartLight, fun);
                            CalculateFastOutputs(linkValue.Falling as ActionSmartLight, fun);
                        }
                    }
                }
            }

            // check if RoomLightEnabled true
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.ToleranceRoomLight) ||
                flags.HasFlag(SmartLightEnum.CfgFlagEnum.ModeNightConstantlySoft))
            {
                //there is at least one
                if (!CompileHelper.CompileLinks(fun, fun.LocalRoomLight, LocalGroupHelper.GetFilterDayLightSignals()))
                    LogHelper.LogWarning(FunctionsWarnings.NoRoomLightSignals, fun.RawFunction);
            }

            // Like the room-light check above, these run whether or not OutputBalance is set; each
            // flag requires its own link group to compile, and a failed compile is only a warning.
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.ModeOccupancyActive))
            {
                //there is at least one
                if (!CompileHelper.CompileLinks(fun, fun.LocalRoomOccupancy, LocalGroupHelper.GetFilterPresence()))
                    LogHelper.LogWarning(FunctionsWarnings.NoRoomOccupancySignals, fun.RawFunction);
            }

            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.ModeExInconstantMauve))
            {
                //there is at least one
                if (!CompileHelper.CompileLinks(fun, fun.LocalOutdoorLight, LocalGroupHelper.GetFilterOutdoorLight()))
                    LogHelper.LogWarning(FunctionsWarnings.NoOutdoorLightSignals, fun.RawFunction);
            }

            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.NightCorridorTemporary))
            {
                //there is at least one
                if (!CompileHelper.CompileLinks(fun, fun.LocalCorridorLight, LocalGroupHelper.GetFilterCorridorSignals()))
                    LogHelper.LogWarning(FunctionsWarnings.NoCorridorLightSignals, fun.RawFunction);
            }

            // With web mode on, the external table links are only required when neither web-master
            // variant is set; in either web-master mode the group isn't compiled here.
            if (flags.HasFlag(SmartLightEnum.CfgFlagEnum.WebMode))
            {
                if (!flags.HasFlag(SmartLightEnum.CfgFlagEnum.WebModeWebMaster) &&
                    !flags.HasFlag(SmartLightEnum.CfgFlagEnum.WebModeWebMasterHdAccess))
                {
                    //there is at least one
                    if (!CompileHelper.CompileLinks(fun, fun.LocalTableTc, LocalGroupHelper.GetFilterSmartLight()))
                        LogHelper.LogWarning(FunctionsWarnings.NoExternalTableTcSignals, fun.RawFunction);
                }
            }

            // The local RTC activities are compiled last for every FnSmartLight, independent of
            // all flags.
            CompileHelper.CompileRtcLocal(fun, fun.RtcLocal.Acts.RtcList);
        }

        /// <summary>
        /// Raises fx.ModuleInfo.FastOutputs to the value the action needs for the configured output
        /// module, never lowering it, so calling it once per action leaves the maximum over all
        /// actions. A null action changes nothing.
        /// </summary>
        private static void CalculateFastOutputs(ActionSmartLight act, FnSmartLight fx)
        {
            if (act == null)
                return;

            // AdjTarget and AdjMode are cast to the enums; a value matching none of the members
            // tested below leaves the result at 0.
            var adjTarget = (SmartLightEnum.AdjTargetEnum)act.AdjTarget;
            var adjMode = (SmartLightEnum.AdjModeEnum)act.AdjMode;
            // The module name chooses the table; names not listed fall to default.
            var outModule = fx.ModuleInfo.Module.Value;
            var fastOutputsTemp = 0;

            switch (outModule)
            {
                // For the three dimmer modules, a main or zone-1 group target needs 1, raised to 4
                // for StartToOn or OnToEnd, and a zone-2, zones or main-plus-zones group target
                // needs 3 only with mode Off. The targets are distinct, so at most one branch
                // applies; e.g. DimmerSmart with TargetZone1GroupActionLastChange and StartToOn
                // gives 4.
                case "DimmerWidup":
                case "Dimmer10V":
                case "DimmerSmart":
                    if (adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainGroupActionLastChange)
                    {
                        fastOutputsTemp = 1;
                        if (adjMode == SmartLightEnum.AdjModeEnum.StartToOn)
                            fastOutputsTemp = 4;
                        else if (adjMode == SmartLightEnum.AdjModeEnum.OnToEnd)
                            fastOutputsTemp = 4;
                    }
                    if (adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone1GroupActionLastChange)
                    {
                        fastOutputsTemp = 1;
                        if (adjMode == SmartLightEnum.AdjModeEnum.StartToOn)
                            fastOutputsTemp = 4;
                        else if (adjMode == SmartLightEnum.AdjModeEnum.OnToEnd)
                            fastOutputsTemp = 4;
                    }
                    if ((adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone2GroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZonesGroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainZonesGroupActionLastChange) &&
                        adjMode == SmartLightEnum.AdjModeEnum.Off)
                        fastOutputsTemp = 3;
                    break;
                // For DALI T8, any group target needs 1 and any only target needs 2, each raised
                // to 3 for StartToOn and to 4 for OnToEnd. So TargetMainOnlyLastChange with
                // StartToOn gives 3 here, whereas a main group target with StartToOn on a dimmer
                // module gives 4.
                case "DimmerDaliT8":
                    if (adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainGroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone1GroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone2GroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZonesGroupActionLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainZonesGroupActionLastChange)
                    {
                        fastOutputsTemp = 1;
                        if (adjMode == SmartLightEnum.AdjModeEnum.StartToOn)
                            fastOutputsTemp = 3;
                        else if (adjMode == SmartLightEnum.AdjModeEnum.OnToEnd)
                            fastOutputsTemp = 4;
                    }
                    if (adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainOnlyLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZonesOnlyLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone1OnlyLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetZone2OnlyLastChange ||
                        adjTarget == SmartLightEnum.AdjTargetEnum.TargetMainZonesOnlyLastChange)
                    {
                        fastOutputsTemp = 2;
                        if (adjMode == SmartLightEnum.AdjModeEnum.StartToOn)
                            fastOutputsTemp = 3;
                        else if (adjMode == SmartLightEnum.AdjModeEnum.OnToEnd)
                            fastOutputsTemp = 4;
                    }
                    break;
                // Any other module leaves fastOutputsTemp at 0, which never exceeds FastOutputs
                // because the reset starts it at 0 and it only grows.
                default:
                    break;
            }

            // set
            if (fx.ModuleInfo.FastOutputs.Value < fastOutputsTemp)
                fx.ModuleInfo.FastOutputs.Value = fastOutputsTemp;
        }

        /// <summary>
        /// Resolves the project singleton on each access.
        /// </summary>
        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    }
}
