/*
 * Builds and supports the option sets of smart light functions. SetupOptions creates the
 * second-generation options and registers each one with an option manager, while GetOptions only
 * returns the first-generation list to its caller. In both, every option draws its id from the id
 * helper as the list is built, so the order of entries fixes the ids. StoreDynamicData and
 * LoadDynamicData share one locked, process-wide map from function UId to wizard data.
 * GetActionInfos turns a work mode and an action type into field rules, and GetAsSerializedObject
 * turns an action into JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CorridorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.EnergySave;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.OutdoorLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomOccupancy;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Sequence;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using V1 = FENTATIA.Localization.Keys.Function.Light.SmartLight;
using WizardSettings = FENTATIA.Localization.Keys.Function.Light.SmartLight.Wizard.Settings;
using Titles = FENTATIA.Localization.Keys.Function.Light.SmartLight.OptionSignal.Title;
using SignalKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.OptionSignal.Function;
using StatusKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.Parameter.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Helpers of the smart light options.
    /// </summary>
    public static class FnSmartLightOptionHelper
    {
        /// <summary>
        /// Fills the option manager with the options of a smart light function (v2), under the
        /// names the function reads them by. Each option takes a new id, in this order.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // C# evaluates collection initializer entries from first to last, so GetNewId hands
            // out ids in the order shown; inserting or moving an entry changes the ids of every
            // option after it. The entries built through FunctionOptionHelper receive uidHlp as
            // well. The repeated SmartLightActionSimple, SmartLightScene, sequence and
            // LocalGroupOptions entries share a type and are told apart only by their system
            // names. WorkMode is a hexadecimal flags value from 0 to 0xFFFFF starting at
            // CfgFlagEnum.None. TimerDisable starts at 3600 seconds and TimerRefresh at 0.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new SmartLightStatus(uidHlp.GetNewId(), fxId, "Status", Generic.Status),
                FunctionOptionHelper.GetOptionInt("Printf", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString("Icon", fxId, uidHlp, "SmartLight0", Generic.Icon),
                FunctionOptionHelper.GetOptionString("UserNote", fxId, uidHlp, string.Empty, Generic.UserNote),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "Action", Generic.Action),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimple", Keys.ActionSimple.Title),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleBasicSupport", Keys.ActionSimple.ActionBasicCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleDigitalAutomationSupport", Keys.ActionSimple.ActionDigitalAutomationCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleDisableSupport", Keys.ActionSimple.ActionDisableCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleSetSupport", Keys.ActionSimple.ActionSetCmd),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleConstantModeSupport", Keys.ActionSimple.ActionConstantMode),
                new SmartLightActionSimple(uidHlp.GetNewId(), fxId, "ActionSimpleTcModeSupport", Keys.ActionSimple.ActionTcMode),
                FunctionOptionHelper.GetOptionInt("WorkMode", fxId, uidHlp, 0, 0xFFFFF, (int)SmartLightEnum.CfgFlagEnum.None, FormatEnum.Hexadecimal, string.Empty, Generic.Flags),
                new ModuleInfo(uidHlp.GetNewId(), fxId, "ModuleInfo", Keys.ModuleInfo),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S0", Keys.Scene.Title, 0, 0),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S2", Keys.Scene.Title),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S3", Keys.Scene.Title, 75, 375),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S4", Keys.Scene.Title, 50, 250),
                new SmartLightScene(uidHlp.GetNewId(), fxId, "S5", Keys.Scene.Title, 25, 125),
                new SmartLightEnergySave(uidHlp.GetNewId(), fxId, "EnergySave", Keys.EnergySave.Title),
                new SmartLightEnergySaveStatus(uidHlp.GetNewId(), fxId, "EnergySaveStatus", Keys.EnergySave.Title),
                new SmartLightOccupancy(uidHlp.GetNewId(), fxId, "RoomOccupancy", Keys.Occupancy.Title),
                new SmartLightRoomOccupancyStatus(uidHlp.GetNewId(), fxId, "RoomOccupancyStatus", Keys.Occupancy.Title),
                new SmartLightOutdoorLight(uidHlp.GetNewId(), fxId, "OutdoorLight", Keys.OutdoorLight.Title),
                new SmartLightOutdoorLightStatus(uidHlp.GetNewId(), fxId, "OutdoorLightStatus", Keys.OutdoorLight.Title),
                new SmartLightRoomLight(uidHlp.GetNewId(), fxId, "RoomLight", Keys.RoomLight.Title),
                new SmartLightRoomLightStatus(uidHlp.GetNewId(), fxId, "RoomLightStatus", Keys.RoomLight.Title),
                new SmartLightCorridorLight(uidHlp.GetNewId(), fxId, "CorridorLight", Keys.CorridorLight.Title),
                new SmartLightSequence(uidHlp.GetNewId(), fxId, true, "SequenceA", Keys.Sequence.TitleA),
                new SmartLightSequenceStatus(uidHlp.GetNewId(), fxId, "SequenceAStatus", Keys.Sequence.TitleA),
                new SmartLightSequence(uidHlp.GetNewId(), fxId, true, "SequenceB", Keys.Sequence.TitleB),
                new SmartLightSequenceStatus(uidHlp.GetNewId(), fxId, "SequenceBStatus", Keys.Sequence.TitleB),
                new CtrlLux.CtrlLux(uidHlp.GetNewId(), fxId, "CtrlLux", Keys.CtrlLux.Title),
                new CtrlLux.CtrlLuxCal(uidHlp.GetNewId(), fxId, "CtrlLuxCal", Keys.CtrlLux.Calibration),
                new CtrlLux.CtrlLuxStatus(uidHlp.GetNewId(), fxId, "CtrlLuxStatus", Keys.CtrlLux.Title),
                new TableTc.TableTc(uidHlp.GetNewId(), fxId, "TableTc", Keys.TableTc.Title),
                new TableTc.TableTcStatus(uidHlp.GetNewId(), fxId, "TableTcStatus", Keys.TableTc.Title),
                FunctionOptionHelper.GetOptionInt("TimerRefresh", fxId, uidHlp, 0, 86399, 0, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.TimerRefresh),
                FunctionOptionHelper.GetOptionInt("TimerDisable", fxId, uidHlp, 0, 86399, 3600, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.TimerDisable),
                FunctionOptionHelper.GetOptionInt("CustomOptions", fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
                new RtcActivities(uidHlp.GetNewId(), fxId, "RtcLocal", Generic.RtcActivities),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalCommands"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalOutputs"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalFeedbacks"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalRoomLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalOutdoorLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalRoomOccupancy"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalPowerSupply"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalCorridorLight"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalGlassDimmer"),
                new LocalGroupOptions(uidHlp.GetNewId(), fxId, "LocalTableTc"),
            };

            // Each option is first added to the manager and then given a reference back to it.
            // After the loop, every option in the list holds the manager that holds it.
            foreach (FunctionOptionBase item in lstOption)
            {
                optionManager.Add(item);
                item.OptionManager = optionManager;
            }
        }

        /// <summary>
        /// Static, so one instance is shared by every caller in the process, keyed by the
        /// function's UId. Every read and write takes a lock on this same dictionary, because
        /// Dictionary does not support a write running alongside any other access.
        /// </summary>
        private static readonly Dictionary<int, SmartLightActionDynamicData> DynamicData = new Dictionary<int, SmartLightActionDynamicData>();

        /// <summary>
        /// Keeps the wizard's work mode and user colour temperature limits of a smart light (first
        /// generation) for the action pages of its signals, keyed by the function's UId.
        /// </summary>
        public static void StoreDynamicData(int fxId, SmartLightActionDynamicData data)
        {
            // The indexer adds or overwrites, so storing twice for one function keeps only the
            // later data.
            lock (DynamicData)
                DynamicData[fxId] = data;
        }

        /// <summary>
        /// The data last stored for the function, or null when the wizard stored none.
        /// </summary>
        public static SmartLightActionDynamicData LoadDynamicData(int fxId)
        {
            // Reading under the same lock keeps a lookup from seeing the dictionary in the middle
            // of a store. TryGetValue avoids the KeyNotFoundException the indexer would throw for
            // an id that was never stored.
            lock (DynamicData)
                return DynamicData.TryGetValue(fxId, out var data) ? data : null;
        }

        /// <summary>
        /// Which fields of an action the work mode and the kind of action allow: a colour only on the
        /// modes with colour temperature, a level only where the output dims (on/off outputs take
        /// 0 or 100), no automation enables on a live action.
        /// </summary>
        public static SmartLightActionConfigurationInfo GetActionInfos(SmartLightWorkModes workMode, SmartLightActionTypes actionType)
        {
            // Every other field of info keeps the value SmartLightActionConfigurationInfo starts
            // with unless a rule below changes it. The three rules are independent and their
            // effects add up.
            var info = new SmartLightActionConfigurationInfo { ActionType = actionType };
            // Only these four work modes count as having colour; any other mode, OnOff_Relay
            // included, takes the branch without colour.
            bool colour = workMode == SmartLightWorkModes.DimmerWithColour_Dali8 || workMode == SmartLightWorkModes.ConstantWithColour_Dali8
                          || workMode == SmartLightWorkModes.TWDMX || workMode == SmartLightWorkModes.Dupline_RGB;
            info.ColourIsVisibile = colour;
            if (!colour)
            {
                // &= ~ clears just the four automatic-colour flags and leaves the rest of the mask
                // as it was. Example: OnOff_Relay has no colour, so it loses options 7 to 10 here
                // and options 3 to 6 in the relay rule below, keeping only the flags outside both
                // groups.
                info.OptionSetMask &= ~(SmartLightOptionSet.Option7_ToggleAutoColourMode | SmartLightOptionSet.Option8_SetAutoColourMode
                                        | SmartLightOptionSet.Option9_ResetAutoColourMode | SmartLightOptionSet.Option10_StartReturnToAutoColourModeTimer);
            }
            if (workMode == SmartLightWorkModes.OnOff_Relay)
            {
                // The level range is set only for OnOff_Relay; every other mode keeps the range
                // the info type starts with.
                info.LevelMin = 0;
                info.LevelMax = 100;
                // Options 3 to 6 concern dimmer and constant mode and are cleared for a relay with
                // the same &= ~ pattern used for the colour flags.
                info.OptionSetMask &= ~(SmartLightOptionSet.Option3_ToggleDimmerConstantMode | SmartLightOptionSet.Option4_SetDimmerMode
                                        | SmartLightOptionSet.Option5_SetCostantMode | SmartLightOptionSet.Option6_StartReturnToConstantModeTimer);
            }
            if (actionType == SmartLightActionTypes.Live)
            {
                // Whatever the work mode, a live action hides the automation enables and forces
                // their mask to Enable0_None, so it carries no automation change.
                info.EnableAutomationSetIsVisibile = false;
                info.EnableAutomationSetMask = SmartLightEnableAutomationSet.Enable0_None;
            }
            return info;
        }

        /// <summary>
        /// The options of a smart light function of the first generation, under the names the
        /// function reads them by. Ranges and defaults are chosen (no file gives them), with the
        /// DALI type 8 limits 1..254 and 1..65534 as fallbacks and timers in seconds up to 86399.
        /// </summary>
        public static IList<FunctionOptionBase> GetOptions(int fxId, IUniqueIdentifierHelper uidHlp)
        {
            // Each GetNewId call runs where its entry stands, so the list order, followed by the
            // order of the loops below, decides every id; Bool draws its id the same way.
            // SmartLightAdditionalIds draws eleven ids, because arguments are evaluated left to
            // right: its own id comes first, then the ten passed after its name. The work mode
            // spans the SmartLightWorkModes values from 0 to Dupline_RGB and starts at
            // Dimmer_Dali8. Among the load types only RLC starts true, and among the fail states
            // only WithMemory does.
            var lst = new List<FunctionOptionBase>
            {
                new SmartLightStatus(uidHlp.GetNewId(), fxId, "SmartLightStatus", StatusKeys.Name),
                new SmartLightInfo(uidHlp.GetNewId(), fxId, true, "SmartLightInfo", StatusKeys.Name),
                FunctionOptionHelper.GetOptionInt("SmartLightPrintf", fxId, uidHlp, 0, 0x1FFFFFF, 0, Eu.None, V1.Parameter.Printf.Title),
                new FunctionOptionEnum<SmartLightWorkModes>(uidHlp.GetNewId(), fxId, "SmartLightWorkMode", 0, (int)SmartLightWorkModes.Dupline_RGB, (int)SmartLightWorkModes.Dimmer_Dali8, WizardSettings.Tab.Dali8),
                FunctionOptionHelper.GetOptionInt("SmartLightEnergySaveTimer", fxId, uidHlp, 0, 86399, 0, Eu.Sec, Titles.EnergySaveTimer),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "SmartLightEnergySaveActionA", Titles.EnergySaveTimer),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "SmartLightEnergySaveActionB", Titles.EnergySaveTimer),
                FunctionOptionHelper.GetOptionInt("SmartLightRampTime", fxId, uidHlp, 0, 255, 0, Eu.Sec, WizardSettings.Speed.RampTime),
                Bool("SmartLightLoadTypeRLC", fxId, uidHlp, true, WizardSettings.Dimmer.LoadType.Rlc),
                Bool("SmartLightLoadTypeLED1", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Led1),
                Bool("SmartLightLoadTypeLED2", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Led2),
                Bool("SmartLightLoadTypeLED3", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Led3),
                Bool("SmartLightLoadTypeLED4", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Led4),
                Bool("SmartLightLoadTypeLED5", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Led5),
                Bool("SmartLightLoadTypeAdvanced", fxId, uidHlp, false, WizardSettings.Dimmer.LoadType.Advanced),
                FunctionOptionHelper.GetOptionInt("SmartLightSelectedAngleType", fxId, uidHlp, 0, 1, 0, Eu.None, WizardSettings.Dimmer.LoadType.Angle),
                FunctionOptionHelper.GetOptionInt("SmartLightSelectedDimmingCurve", fxId, uidHlp, 0, 255, 0, Eu.None, WizardSettings.Dimmer.LoadType.Curve),
                FunctionOptionHelper.GetOptionString("SmartLightCustomPoints", fxId, uidHlp, string.Empty, Eu.None, WizardSettings.Dimmer.LoadType.CustomPoints),
                Bool("SmartLightDisableHWProtection", fxId, uidHlp, false, WizardSettings.Dimmer.DisableHwProtection),
                Bool("SmartLightDimPermitsSaveScene", fxId, uidHlp, false, WizardSettings.Dimmer.PermitsSaveScene),
                Bool("SmartLightDimPermitsChangeScene", fxId, uidHlp, false, WizardSettings.Dimmer.PermitsChangeScene),
                FunctionOptionHelper.GetOptionInt("SmartLightRelativeMax", fxId, uidHlp, 0, 100, 100, Eu.None, WizardSettings.Dimmer.RelativeMax),
                FunctionOptionHelper.GetOptionInt("SmartLightRelativeMin", fxId, uidHlp, 0, 100, 0, Eu.None, WizardSettings.Dimmer.RelativeMin),
                FunctionOptionHelper.GetOptionInt("SmartLightPowerOnLevel", fxId, uidHlp, 0, 254, 254, Eu.None, WizardSettings.Dimmer.Dali.PowerOnLevel),
                FunctionOptionHelper.GetOptionInt("SmartLightFailDaliLevel", fxId, uidHlp, 0, 254, 254, Eu.None, WizardSettings.Dimmer.Dali.FailureLevel),
                FunctionOptionHelper.GetOptionInt("SmartLightDali8LowestLevel", fxId, uidHlp, 1, 254, 1, Eu.None, WizardSettings.Dali8.Lowest.Level),
                FunctionOptionHelper.GetOptionInt("SmartLightDali8HighestLevel", fxId, uidHlp, 1, 254, 254, Eu.None, WizardSettings.Dali8.Highest.Level),
                FunctionOptionHelper.GetOptionInt("SmartLightDali8LowestTc", fxId, uidHlp, 1, 65534, 1, Eu.Mirek, WizardSettings.Dali8.Lowest.Tc),
                FunctionOptionHelper.GetOptionInt("SmartLightDali8HighestTc", fxId, uidHlp, 1, 65534, 65534, Eu.Mirek, WizardSettings.Dali8.Highest.Tc),
                FunctionOptionHelper.GetOptionInt("SmartLightDali8FadeRate", fxId, uidHlp, 0, 15, 0, Eu.None, WizardSettings.Dali8.FadeRate),
                Bool("SmartLightDali8LoadLowestLevelFromSignal", fxId, uidHlp, true, WizardSettings.Dali8.Lowest.LoadedLevel),
                Bool("SmartLightDali8LoadHighestLevelFromSignal", fxId, uidHlp, true, WizardSettings.Dali8.Highest.LoadedLevel),
                Bool("SmartLightDali8LoadLowestTcFromSignal", fxId, uidHlp, true, WizardSettings.Dali8.Lowest.LoadedTc),
                Bool("SmartLightDali8LoadHighestTcFromSignal", fxId, uidHlp, true, WizardSettings.Dali8.Highest.LoadedTc),
                Bool("SmartLightDali8LoadFadeRateFromSignal", fxId, uidHlp, true, WizardSettings.Dali8.LoadedFadeRate),
                Bool("SmartLightFailStateAlwaysOff", fxId, uidHlp, false, WizardSettings.Dimmer.FailState.AlwaysOff),
                Bool("SmartLightFailStateAlwaysOn", fxId, uidHlp, false, WizardSettings.Dimmer.FailState.AlwaysOn),
                Bool("SmartLightFailStateWithMemory", fxId, uidHlp, true, WizardSettings.Dimmer.FailState.WithMemory),
                Bool("SmartLightStartFromCalLevel", fxId, uidHlp, false, Titles.CalLux),
                FunctionOptionHelper.GetOptionInt("SmartLightUpRegulationTime", fxId, uidHlp, 0, 3600, 5, Eu.Sec, Titles.Algorithm),
                FunctionOptionHelper.GetOptionInt("SmartLightDownRegulationTime", fxId, uidHlp, 0, 3600, 5, Eu.Sec, Titles.Algorithm),
                FunctionOptionHelper.GetOptionInt("SmartLightForceUpdateDelta", fxId, uidHlp, 0, 100, 5, Eu.None, Titles.Algorithm),
                FunctionOptionHelper.GetOptionInt("SmartLightVirtualOffThreshold", fxId, uidHlp, 0, 65535, 500, Eu.None, SignalKeys.HighThreshold),
                FunctionOptionHelper.GetOptionInt("SmartLightVirtualOffHysteresis", fxId, uidHlp, 0, 65535, 50, Eu.None, Titles.VirtualOff),
                FunctionOptionHelper.GetOptionInt("SmartLightVirtualOffDelayOn", fxId, uidHlp, 0, 86399, 60, Eu.Sec, Titles.VirtualOff),
                FunctionOptionHelper.GetOptionInt("SmartLightRoomLuxFailState", fxId, uidHlp, 0, 100, 100, Eu.None, Titles.Algorithm),
                Bool("SmartLightDisableDimmerWhenOff", fxId, uidHlp, false, Titles.Algorithm),
                FunctionOptionHelper.GetOptionInt("SmartLightDimmerModeTimeout", fxId, uidHlp, 0, 86399, 3600, Eu.Sec, Titles.Algorithm),
                FunctionOptionHelper.GetOptionInt("SmartLightManualColourTimeout", fxId, uidHlp, 0, 86399, 3600, Eu.Sec, Titles.ColourTable),
                new FunctionOptionDouble(uidHlp.GetNewId(), fxId, "SmartLightLuxCalDayLightK", 0, 10, 1, FormatEnum.None, string.Empty, Titles.CalLux),
                FunctionOptionHelper.GetOptionInt("SmartLightZoneCalHigh", fxId, uidHlp, 0, 100, 100, Eu.None, Titles.CalZones),
                FunctionOptionHelper.GetOptionInt("SmartLightZoneCalMasterLow", fxId, uidHlp, 0, 100, 0, Eu.None, Titles.CalZones),
                FunctionOptionHelper.GetOptionInt("SmartLightZoneCalSlave1Low", fxId, uidHlp, 0, 100, 0, Eu.None, Titles.CalZones),
                FunctionOptionHelper.GetOptionInt("SmartLightZoneCalSlave2Low", fxId, uidHlp, 0, 100, 0, Eu.None, Titles.CalZones),
                FunctionOptionHelper.GetOptionInt("SmartLightRoomPresenceDelay", fxId, uidHlp, 0, 86399, 300, Eu.Sec, Titles.RoomPresence),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "SmartLightRoomPresenceOn", SignalKeys.ActionOn),
                new SmartLightAction(uidHlp.GetNewId(), fxId, "SmartLightRoomPresenceOff", SignalKeys.ActionOff),
                FunctionOptionHelper.GetOptionInt("SmartLightRefreshTimeout", fxId, uidHlp, 0, 86399, 0, Eu.Sec, StatusKeys.TimerRefresh),
                FunctionOptionHelper.GetOptionInt("SmartLightDisableTimeout", fxId, uidHlp, 0, 86399, 3600, Eu.Sec, V1.Parameter.ExitFromDisableModeTimer),
                new SmartLightUiPreferences(uidHlp.GetNewId(), fxId, "SmartLightUiPreferences"),
                new SmartLightAdditionalIds(uidHlp.GetNewId(), fxId, "SmartLightAdditionalIds", uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId(),
                    uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId(), uidHlp.GetNewId()),
            };

            // Scenes S1 to S5, soft start and stop per scene.
            ILocalizationKey[] softStart = { WizardSettings.Speed.SoftStartS1, WizardSettings.Speed.SoftStartS2, WizardSettings.Speed.SoftStartS3, WizardSettings.Speed.SoftStartS4, WizardSettings.Speed.SoftStartS5 };
            // Both arrays hold one key per scene in scene order and are read with index i - 1 in
            // the loop below.
            ILocalizationKey[] softStop = { WizardSettings.Speed.SoftStopS1, WizardSettings.Speed.SoftStopS2, WizardSettings.Speed.SoftStopS3, WizardSettings.Speed.SoftStopS4, WizardSettings.Speed.SoftStopS5 };
            // Scenes are numbered from 1, so i - 1 picks the matching key; for example, scene 3
            // reads softStart[2] and softStop[2]. Each scene adds three options in turn, giving
            // fifteen in all.
            for (int i = 1; i <= 5; i++)
            {
                // All five scene actions share the Titles.Scenes title and differ only by system
                // name, from SmartLightS1Action to SmartLightS5Action.
                lst.Add(new SmartLightAction(uidHlp.GetNewId(), fxId, $"SmartLightS{i}Action", Titles.Scenes));
                // Soft start and soft stop each span 0 to 255 seconds and start at 0.
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLightSoftStartS{i}", fxId, uidHlp, 0, 255, 0, Eu.Sec, softStart[i - 1]));
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLightSoftStopS{i}", fxId, uidHlp, 0, 255, 0, Eu.Sec, softStop[i - 1]));
            }

            // Lux calibration: four points of reference lux, measured lux and output level.
            for (int i = 1; i <= 4; i++)
            {
                // Each point i adds three options named with i; for example, point 2 gives
                // SmartLightLuxCalReference2, SmartLightLuxCalMeasure2 and SmartLightLuxCalLevel2.
                // Reference and measure span 0 to 65535, while the level is capped at 100.
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLightLuxCalReference{i}", fxId, uidHlp, 0, 65535, 0, Eu.None, Titles.CalLux));
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLightLuxCalMeasure{i}", fxId, uidHlp, 0, 65535, 0, Eu.None, Titles.CalLux));
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLightLuxCalLevel{i}", fxId, uidHlp, 0, 100, 0, Eu.None, Titles.CalLux));
            }

            // Day and night automations: threshold, delay and action of each edge.
            foreach (string edge in new[] { "DayOn", "DayOff", "NightOn", "NightOff" })
            {
                // The prefix picks the title: DayOn and DayOff share Titles.DayTime, and NightOn
                // and NightOff share Titles.NightTime.
                var title = edge.StartsWith("Day") ? Titles.DayTime : Titles.NightTime;
                // The suffix picks the starting threshold: 50 for DayOn and NightOn, and 100 for
                // DayOff and NightOff. SmartLightOutdoorLight starts SpOn and SpOff with the same
                // pair. Every delay starts at 60 seconds.
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLight{edge}Threshold", fxId, uidHlp, 0, 65535, edge.EndsWith("On") ? 50 : 100, Eu.None, title));
                lst.Add(FunctionOptionHelper.GetOptionInt($"SmartLight{edge}Delay", fxId, uidHlp, 0, 86399, 60, Eu.Sec, title));
                // Each edge ends with its action, so the list runs threshold, delay and action for
                // DayOn, then the same three for DayOff, NightOn and NightOff.
                lst.Add(new SmartLightAction(uidHlp.GetNewId(), fxId, $"SmartLight{edge}Action", title));
            }

            // Adds eight tables, SmartLightTableTc1 to SmartLightTableTc8, all titled with
            // Titles.ColourTable.
            for (int i = 1; i <= 8; i++)
                lst.Add(new SmartLightTableTc(uidHlp.GetNewId(), fxId, true, $"SmartLightTableTc{i}", Titles.ColourTable));

            // A and B alternate within each step, so the order, and with it the ids, runs SeqA1,
            // SeqB1, SeqA2, SeqB2 and so on up to SeqB4.
            for (int i = 1; i <= 4; i++)
            {
                lst.Add(new SmartLightSequence(uidHlp.GetNewId(), fxId, true, $"SmartLightSeqA{i}", Titles.SequenceA));
                lst.Add(new SmartLightSequence(uidHlp.GetNewId(), fxId, true, $"SmartLightSeqB{i}", Titles.SequenceB));
            }

            // Unlike SetupOptions, the list is returned without registering any option or setting
            // its OptionManager.
            return lst;
        }

        /// <summary>
        /// Wraps FunctionOptionBool so each boolean entry above takes one line. The id is drawn
        /// when Bool is called, at that entry's place in the list.
        /// </summary>
        private static FunctionOptionBase Bool(string sysName, int fxId, IUniqueIdentifierHelper uidHlp, bool current, ILocalizationKey key)
        {
            return new FunctionOptionBool(uidHlp.GetNewId(), fxId, sysName, current, key);
        }

        /// <summary>
        /// Json of a smart light action in the form of a smart light action command (level, tc,
        /// option, enable, type). A live action runs at once and belongs to no stored parameter, so
        /// it leaves out the parameter id.
        /// </summary>
        public static string GetAsSerializedObject(SmartLightActionData data, bool isForLiveData = false)
        {
            // Option, Enable and ActionType are passed as their integer values, so the JSON
            // carries numbers for them. The first argument is -1 on both paths.
            var cmd = new SmartLightActionCommandForSerialization(-1, data.Level, data.Colour, (int)data.Option,
                (int)data.Enable, (int)data.ActionType);

            // An action that is not live is serialized whole, in Newtonsoft's default compact
            // form.
            if (!isForLiveData)
                return JsonConvert.SerializeObject(cmd);

            // For a live action the command goes through a JObject so that one property can be
            // dropped before writing.
            var jo = Newtonsoft.Json.Linq.JObject.FromObject(cmd);
            // Remove matches the property name exactly, case included, and returns false without
            // error when no property of that name exists.
            jo.Remove("uniqueId");
            // Formatting.None keeps the live JSON on one line, in the same compact form as the
            // other branch.
            return jo.ToString(Formatting.None);
        }
    }
}
