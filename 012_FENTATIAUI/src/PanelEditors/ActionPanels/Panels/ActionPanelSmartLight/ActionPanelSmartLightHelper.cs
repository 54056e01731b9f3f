/*
 * Drives a smart-light action editor panel by moving data between an ActionSmartLight command and
 * its view model. Init fills the option lists, ranges and label texts. InitFromCmd then copies a
 * stored command into the view model, range-checks levels and lux through ReloadValues, and ends
 * with UpdateVisibility. UpdateVisibility and SaveAndGetCommand both run UpdateTempCmd, which
 * builds the shared CmdTemp from the view model and drops or resets any setting the configuration
 * flags rule out. The view model's DisableUpdate flag guards these steps against re-entry, and
 * Init leaves it set until InitFromCmd clears it.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.EngUnit;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.FunctionManagers.Components.TcCombo;
using Choice = FENTATIA.Localization.Keys.Function.SmartLight.Action.Enable.Choice;
using SetCmd = FENTATIA.Localization.Keys.Function.SmartLight.SetCmd;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelSmartLight
{
    /// <summary>
    /// Holds no state of its own. Everything, including the CmdTemp under construction, lives on
    /// the view model passed in, so calls for one panel share state only through that instance.
    /// </summary>
    public static class ActionPanelSmartLightHelper
    {
        /// <summary>
        /// Sets up the lists, ranges and texts that do not depend on a stored command.
        /// DisableUpdate is set here and never cleared, so UpdateVisibility returns at once until
        /// InitFromCmd has run. AdjTargetList is built from whatever CfgFlag the view model holds
        /// at the moment of this call.
        /// </summary>
        public static void Init(ActionPanelSmartLightViewModel vm)
        {
            vm.DisableUpdate = true;

            vm.AdjTargetList = SmartLightEnum.GetAdjTargetMap((int)vm.CfgFlag);
            vm.AdjModeList = SmartLightEnum.GetAdjModeMap();

            vm.ChoiceList = new Dictionary<int, string>();
            vm.ChoiceList.Add(0, Choice.Off);
            vm.ChoiceList.Add(1, Choice.On);

            // Key 0 is Or and key 1 is And. UpdateTempCmd falls back to 0 when fewer than two
            // status conditions are enabled.
            vm.LogicList = new Dictionary<int, string>();
            vm.LogicList.Add(0, Choice.Or);
            vm.LogicList.Add(1, Choice.And);

            // A fresh CmdTemp that UpdateTempCmd overwrites field by field on each pass.
            vm.CmdTemp = new ActionSmartLight();
            // Left empty here because its contents depend on CfgFlag; InitFromCmd and each
            // UpdateVisibility pass fill it. Until then, UpdateTempCmd finds no matching key and
            // forces ActionBasic to 0.
            vm.ActionBasicList = new Dictionary<int, string>();
            vm.ActionSceneList = SmartLightEnum.GetActionSceneMap();
            vm.ActionModeCtrlList = SmartLightEnum.GetModeCtrlMap();
            vm.ActionModeTcList = SmartLightEnum.GetModeTcMap();
            vm.ActionDigitalList = SmartLightEnum.GetDigitalCmdMap();
            vm.ActionDisableList = SmartLightEnum.GetDisableCommandMap();

            // These ranges match the checks in GetLevel (1..100) and GetLux (100..5000). Every
            // default used in ReloadValues also lies inside them, so loaded values stay within
            // what the editors allow.
            vm.ArgLevelInc = 1;
            vm.ArgLevelMax = 100;
            vm.ArgLevelMin = 1;

            vm.ArgLuxInc = 1;
            vm.ArgLuxMax = 5000;
            vm.ArgLuxMin = 100;

            // Five separate combo view models, one per step S1..S5, each built with the same
            // arguments. ReloadValues later sets their values and UpdateVisibility sets their
            // IsEnabled.
            vm.TcS1 = new TcComboViewModel(1, 65534);
            vm.TcS2 = new TcComboViewModel(1, 65534);
            vm.TcS3 = new TcComboViewModel(1, 65534);
            vm.TcS4 = new TcComboViewModel(1, 65534);
            vm.TcS5 = new TcComboViewModel(1, 65534);

            // Each label is the localized step text with the unit symbol from EngUnit appended.
            vm.DeltaLevelTxt = EngUnit.EngUnit.Instance.GetSymbol("EngPer");
            vm.SetS1LevelTxt = SetCmd.S01SetLevelS1 + vm.DeltaLevelTxt;
            vm.SetS2LevelTxt = SetCmd.S02SetLevelS2 + vm.DeltaLevelTxt;
            vm.SetS3LevelTxt = SetCmd.S03SetLevelS3 + vm.DeltaLevelTxt;
            vm.SetS4LevelTxt = SetCmd.S04SetLevelS4 + vm.DeltaLevelTxt;
            vm.SetS5LevelTxt = SetCmd.S05SetLevelS5 + vm.DeltaLevelTxt;

            vm.DeltaLuxTxt = EngUnit.EngUnit.Instance.GetSymbol("EngLux");
            vm.SetS1LuxTxt = SetCmd.S06SetLuxS1 + vm.DeltaLuxTxt;
            vm.SetS2LuxTxt = SetCmd.S07SetLuxS2 + vm.DeltaLuxTxt;
            vm.SetS3LuxTxt = SetCmd.S08SetLuxS3 + vm.DeltaLuxTxt;
            vm.SetS4LuxTxt = SetCmd.S09SetLuxS4 + vm.DeltaLuxTxt;
            vm.SetS5LuxTxt = SetCmd.S10SetLuxS5 + vm.DeltaLuxTxt;

            // The Tc labels use the same "EngPer" symbol key as the level labels.
            vm.DeltaTcTxt = EngUnit.EngUnit.Instance.GetSymbol("EngPer");
            vm.SetS1TcTxt = SetCmd.S11SetTcS1 + vm.DeltaTcTxt;
            vm.SetS2TcTxt = SetCmd.S12SetTcS2 + vm.DeltaTcTxt;
            vm.SetS3TcTxt = SetCmd.S13SetTcS3 + vm.DeltaTcTxt;
            vm.SetS4TcTxt = SetCmd.S14SetTcS4 + vm.DeltaTcTxt;
            vm.SetS5TcTxt = SetCmd.S15SetTcS5 + vm.DeltaTcTxt;
        }

        /// <summary>
        /// Loads a stored command into the view model and does nothing if either argument is null.
        /// DisableUpdate is set during the copy, so any UpdateVisibility call made in the middle
        /// returns early. Once every field is in place the flag is cleared and UpdateVisibility
        /// runs once on the complete state.
        /// </summary>
        public static void InitFromCmd(ActionSmartLight cmd,
            ActionPanelSmartLightViewModel vm)
        {
            if (cmd == null) { return; }
            if (vm == null) { return; }

            vm.DisableUpdate = true;

            // Filled before ActionBasic is assigned, so the later UpdateTempCmd check sees the
            // keys valid for the current CfgFlag.
            vm.ActionBasicList = SmartLightEnum.GetActionBasicMap((int)vm.CfgFlag);

            // Values are copied as stored, with no validation here. UpdateTempCmd later clears
            // those the config flags or ActionBasic rule out.
            vm.ActionBasic = cmd.ActionBasic;
            vm.ActionScene = cmd.ActionScene;
            vm.ActionDeltaLevel = cmd.ActionDeltaLevel;
            vm.ActionDeltaLux = cmd.ActionDeltaLux;
            vm.ActionDeltaTc = cmd.ActionDeltaTc;
            vm.ActionReloadEs = cmd.ActionReloadEs;

            vm.ActionModeCtrl = cmd.ActionModeCtrl;
            vm.ActionModeTc = cmd.ActionModeTc;
            vm.ActionDigital = cmd.ActionDigital;
            vm.ActionDisable = cmd.ActionDisable;
            vm.DisableFlagDigital = cmd.DisableFlagDigital;
            vm.DisableFlagCalendar = cmd.DisableFlagCalendar;
            vm.DisableFlagEs = cmd.DisableFlagEs;
            vm.DisableFlagOccupancy = cmd.DisableFlagOccupancy;
            vm.DisableFlagOutdoorLight = cmd.DisableFlagOutdoorLight;
            vm.DisableFlagRoomLight = cmd.DisableFlagRoomLight;
            vm.DisableFlagCorridorLight = cmd.DisableFlagCorridorLight;
            vm.DisableFlagSequenceA = cmd.DisableFlagSequenceA;
            vm.DisableFlagSequenceB = cmd.DisableFlagSequenceB;

            vm.EnableSetS1Level = cmd.EnableSetS1Level;
            vm.EnableSetS2Level = cmd.EnableSetS2Level;
            vm.EnableSetS3Level = cmd.EnableSetS3Level;
            vm.EnableSetS4Level = cmd.EnableSetS4Level;
            vm.EnableSetS5Level = cmd.EnableSetS5Level;

            vm.EnableSetS1Lux = cmd.EnableSetS1Lux;
            vm.EnableSetS2Lux = cmd.EnableSetS2Lux;
            vm.EnableSetS3Lux = cmd.EnableSetS3Lux;
            vm.EnableSetS4Lux = cmd.EnableSetS4Lux;
            vm.EnableSetS5Lux = cmd.EnableSetS5Lux;

            vm.EnableSetS1Tc = cmd.EnableSetS1Tc;
            vm.EnableSetS2Tc = cmd.EnableSetS2Tc;
            vm.EnableSetS3Tc = cmd.EnableSetS3Tc;
            vm.EnableSetS4Tc = cmd.EnableSetS4Tc;
            vm.EnableSetS5Tc = cmd.EnableSetS5Tc;

            // Levels and lux are range-checked rather than copied raw, and Tc values go through
            // the combo view models.
            ReloadValues(vm, cmd);

            vm.StatusLightEnable = cmd.StatusLightEnable;
            vm.StatusDigitalEnable = cmd.StatusDigitalEnable;
            vm.StatusOccupancyEnable = cmd.StatusOccupancyEnable;
            vm.StatusOutdoorLightEnable = cmd.StatusOutdoorLightEnable;
            vm.StatusRoomLightEnable = cmd.StatusRoomLightEnable;
            vm.StatusCorridorLightEnable = cmd.StatusCorridorLightEnable;
            vm.StatusModeConstantEnable = cmd.StatusModeConstantEnable;

            vm.StatusLightSel = cmd.StatusLightSel;
            vm.StatusDigitalSel = cmd.StatusDigitalSel;
            vm.StatusOccupancySel = cmd.StatusOccupancySel;
            vm.StatusOutdoorLightSel = cmd.StatusOutdoorLightSel;
            vm.StatusRoomLightSel = cmd.StatusRoomLightSel;
            vm.StatusCorridorLightSel = cmd.StatusCorridorLightSel;
            vm.StatusModeConstantSel = cmd.StatusModeConstantSel;

            vm.LogicOrAnd = cmd.LogicOrAnd;

            vm.AdjTarget = cmd.AdjTarget;
            vm.AdjMode = cmd.AdjMode;

            // Must be cleared before the call below, or UpdateVisibility would stop at its own
            // DisableUpdate check.
            vm.DisableUpdate = false;

            UpdateVisibility(vm);
        }

        /// <summary>
        /// Copies the step levels, lux and Tc values from cmd and replaces out-of-range ones with
        /// per-step defaults. For example, a LevelS2 of 0 becomes 20, a LuxS1 of 6000 becomes 350,
        /// and a LevelS3 of 55 stays 55. Neither argument is null-checked, and vm.Fn must be set.
        /// </summary>
        public static void ReloadValues(
            ActionPanelSmartLightViewModel vm,
            ActionSmartLight cmd)
        {
            vm.LevelS1 = GetLevel(cmd.LevelS1, 100);
            vm.LevelS2 = GetLevel(cmd.LevelS2, 20);
            vm.LevelS3 = GetLevel(cmd.LevelS3, 40);
            vm.LevelS4 = GetLevel(cmd.LevelS4, 60);
            vm.LevelS5 = GetLevel(cmd.LevelS5, 80);

            vm.LuxS1 = GetLux(cmd.LuxS1, 350);
            vm.LuxS2 = GetLux(cmd.LuxS2, 200);
            vm.LuxS3 = GetLux(cmd.LuxS3, 300);
            vm.LuxS4 = GetLux(cmd.LuxS4, 400);
            vm.LuxS5 = GetLux(cmd.LuxS5, 500);

            // Tc values need limits from the function's dynamic settings. If those are not
            // DynamicSettingsSmartLight, the method stops here: levels and lux are already set,
            // and the five Tc combos keep their current values.
            DynamicSettingsSmartLight ds = vm.Fn.GetDynamicSettings() as DynamicSettingsSmartLight;
            if (ds == null) { return; }

            vm.TcS1.SetValueOrDefault(cmd.TcS1, 50, ds.TcMin, ds.TcMax);
            vm.TcS2.SetValueOrDefault(cmd.TcS2, 20, ds.TcMin, ds.TcMax);
            vm.TcS3.SetValueOrDefault(cmd.TcS3, 40, ds.TcMin, ds.TcMax);
            vm.TcS4.SetValueOrDefault(cmd.TcS4, 60, ds.TcMin, ds.TcMax);
            vm.TcS5.SetValueOrDefault(cmd.TcS5, 80, ds.TcMin, ds.TcMax);
        }

        /// <summary>
        /// Recomputes the option lists, CmdTemp and every visibility and enable state from the
        /// current view model. It returns for a null vm or while DisableUpdate is set. It sets the
        /// flag itself for its whole run, so a nested call caused by its own writes to vm, such as
        /// UpdateTempCmd resetting ActionBasic, returns early.
        /// </summary>
        public static void UpdateVisibility(ActionPanelSmartLightViewModel vm)
        {
            if (vm == null) { return; }
            if (vm.DisableUpdate) { return; }

            vm.DisableUpdate = true;

            // The lists are rebuilt first because CfgFlag may have changed since the last pass.
            // UpdateTempCmd then checks ActionBasic against the new list.
            vm.AdjTargetList = SmartLightEnum.GetAdjTargetMap((int)vm.CfgFlag);
            vm.ActionBasicList = SmartLightEnum.GetActionBasicMap((int)vm.CfgFlag);
            // Runs before the visibility rules so they read the sanitized ActionBasic, mode values
            // and disable flags.
            UpdateTempCmd(vm);

            // With Adj on, AdjTarget 0 shows the command block and hides the mode row, while
            // AdjTarget 3 does the reverse. With Adj off, the command block shows and both
            // adjustment rows hide. A negative AdjTarget with Adj on hides both the mode row and
            // the command block.
            vm.AdjustmentVisibility = (vm.Adj) ? Visibility.Visible : Visibility.Collapsed;
            vm.AdjustmentModeVisibility = (vm.Adj && (vm.AdjTarget > 0)) ? Visibility.Visible : Visibility.Collapsed;
            vm.CmdVisibility = ((false == vm.Adj) || (0 == vm.AdjTarget)) ? Visibility.Visible : Visibility.Collapsed;

            // Each action detail row is decided by SmartLightEnum from CfgFlag and ActionBasic.
            // UpdateTempCmd uses the same checks to zero the values of hidden rows.
            vm.ActionSceneVisibility = SmartLightEnum.GetValidActionScene(vm.CfgFlag, vm.ActionBasic) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.ActionDeltaLevelVisibility = SmartLightEnum.GetValidActionLevel(vm.CfgFlag, vm.ActionBasic) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.ActionDeltaLuxVisibility = SmartLightEnum.GetValidActionLux(vm.CfgFlag, vm.ActionBasic) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.ActionDeltaTcVisibility = SmartLightEnum.GetValidActionTc(vm.CfgFlag, vm.ActionBasic) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.ActionReloadEsVisibility = SmartLightEnum.GetValidReloadEs(vm.CfgFlag, vm.ActionBasic) ?
                Visibility.Visible : Visibility.Collapsed;

            // Level setpoints hide for relay configurations. This matches UpdateTempCmd, which
            // clears all level, lux and Tc enables when F1Relay is set.
            vm.SetLevelVisibility = (false == vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1Relay)) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.SetLuxVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.SetTcVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc) ?
                Visibility.Visible : Visibility.Collapsed;

            // The mode section shows when either constant or Tc mode control is present. ModeTc
            // additionally hides when F8Secondaries is set.
            vm.ModeVisibility =
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant) ||
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc) ?
                    Visibility.Visible : Visibility.Collapsed;

            vm.ModeCtrlVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.ModeTcVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc) &&
                (!vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F8Secondaries)) ?
                    Visibility.Visible : Visibility.Collapsed;

            // This row depends only on ActionDisable being above 0. The per-feature rows below
            // depend only on their config flags.
            vm.DisableFlagVisibility = (vm.ActionDisable > 0) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.EsVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F512Ecp) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.OccupancyVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1024Occupancy) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.OutdoorLightVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F2048OutsideLight) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.RoomLightVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F256HallwayLight) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.CorridorLightVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F16384StairwayLight) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.SequenceAVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4096SequenceA) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.SequenceBVisibility = vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F8192SequenceB) ?
                Visibility.Visible : Visibility.Collapsed;

            // Counts status conditions that are enabled and whose feature exists; Light and
            // Digital need no feature flag. For example, Light and Occupancy enabled with
            // F1024Occupancy set gives 2. With that flag cleared, the same selection gives 1.
            int count = (vm.StatusLightEnable ? 1 : 0) +
                (vm.StatusDigitalEnable ? 1 : 0) +
                ((vm.StatusOccupancyEnable &&
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1024Occupancy)) ? 1 : 0) +
                ((vm.StatusOutdoorLightEnable &&
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F2048OutsideLight)) ? 1 : 0) +
                ((vm.StatusRoomLightEnable &&
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F256HallwayLight)) ? 1 : 0) +
                ((vm.StatusCorridorLightEnable &&
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F16384StairwayLight)) ? 1 : 0) +
                ((vm.StatusModeConstantEnable &&
                vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant)) ? 1 : 0);

            // A count of 0 shows only the always row, 1 shows neither row, and 2 or more shows
            // only the And/Or choice.
            vm.StatusAlwaysVisibility = (count == 0) ?
                Visibility.Visible : Visibility.Collapsed;

            vm.StatusAndOrVisibility = (count > 1) ?
                Visibility.Visible : Visibility.Collapsed;

            // A Tc combo is enabled only when its step's Tc enable is set and F4Tc is present. The
            // & on two bools evaluates both sides but yields the same result as &&.
            vm.TcS1.IsEnabled = vm.EnableSetS1Tc & vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc);
            vm.TcS2.IsEnabled = vm.EnableSetS2Tc & vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc);
            vm.TcS3.IsEnabled = vm.EnableSetS3Tc & vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc);
            vm.TcS4.IsEnabled = vm.EnableSetS4Tc & vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc);
            vm.TcS5.IsEnabled = vm.EnableSetS5Tc & vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc);

            // Runs while DisableUpdate is still set, inside the guarded section.
            vm.RefreshText();

            vm.DisableUpdate = false;
        }

        /// <summary>
        /// Builds CmdTemp from the view model through UpdateTempCmd, then applies
        /// ActionSmartLight.Copy with cmd and CmdTemp. The result is the cmd object passed in, or a
        /// new ActionSmartLight when cmd is null. Unlike UpdateVisibility, it does not rebuild
        /// ActionBasicList first, so it depends on that list already matching CfgFlag.
        /// </summary>
        public static BaseAction SaveAndGetCommand(
            ActionPanelSmartLightViewModel vm,
            ActionSmartLight cmd)
        {
            if (cmd == null)
            {
                cmd = new ActionSmartLight();
            }

            UpdateTempCmd(vm);

            ActionSmartLight.Copy(cmd, vm.CmdTemp);

            return cmd;
        }

        /// <summary>
        /// Returns val when it lies in 1..100 inclusive, otherwise def. Both 0 and 101 fall back to
        /// def.
        /// </summary>
        private static int GetLevel(int val, int def)
        {
            if ((val >= 1) && (val <= 100))
            {
                return val;
            }
            return def;
        }

        /// <summary>
        /// Accepts 100..5000 inclusive: 100 and 5000 are kept, while 99 and 5001 return def.
        /// </summary>
        private static int GetLux(int val, int def)
        {
            if ((val >= 100) && (val <= 5000))
            {
                return val;
            }
            return def;
        }

        /// <summary>
        /// Writes the view model into CmdTemp and drops any value the current CfgFlag or
        /// ActionBasic rules out. Some resets are also written back to vm (ActionBasic, mode
        /// values, feature disable flags, setpoint enables). Others touch only CmdTemp (scene,
        /// deltas, reload flag, status selections). vm must be non-null, with CmdTemp,
        /// ActionBasicList and the Tc combos already created.
        /// </summary>
        public static void UpdateTempCmd(ActionPanelSmartLightViewModel vm)
        {
            // An ActionBasic not offered for the current config, for instance after a CfgFlag
            // change, falls back to 0 in both CmdTemp and vm.
            if (vm.ActionBasicList.ContainsKey(vm.ActionBasic))
            {
                vm.CmdTemp.ActionBasic = vm.ActionBasic;
            }
            else
            {
                vm.CmdTemp.ActionBasic = vm.ActionBasic = 0;
            }

            // These checks use CmdTemp.ActionBasic, the value after the fallback above, not the
            // raw vm value.
            if (SmartLightEnum.GetValidActionScene(vm.CfgFlag, vm.CmdTemp.ActionBasic))
            {
                vm.CmdTemp.ActionScene = vm.ActionScene;
            }
            else
            {
                // An unused scene is stored as 1, not 0. vm.ActionScene is left unchanged, so it
                // is copied again once ActionBasic allows a scene.
                vm.CmdTemp.ActionScene = 1;
            }

            if (SmartLightEnum.GetValidActionLevel(vm.CfgFlag, vm.CmdTemp.ActionBasic))
            {
                vm.CmdTemp.ActionDeltaLevel = vm.ActionDeltaLevel;
            }
            else
            {
                vm.CmdTemp.ActionDeltaLevel = 0;
            }

            if (SmartLightEnum.GetValidActionLux(vm.CfgFlag, vm.CmdTemp.ActionBasic))
            {
                vm.CmdTemp.ActionDeltaLux = vm.ActionDeltaLux;
            }
            else
            {
                vm.CmdTemp.ActionDeltaLux = 0;
            }

            if (SmartLightEnum.GetValidActionTc(vm.CfgFlag, vm.CmdTemp.ActionBasic))
            {
                vm.CmdTemp.ActionDeltaTc = vm.ActionDeltaTc;
            }
            else
            {
                vm.CmdTemp.ActionDeltaTc = 0;
            }

            if (SmartLightEnum.GetValidReloadEs(vm.CfgFlag, vm.CmdTemp.ActionBasic))
            {
                vm.CmdTemp.ActionReloadEs = vm.ActionReloadEs;
            }
            else
            {
                vm.CmdTemp.ActionReloadEs = false;
            }

            // Mode values are also reset in vm when their feature flag is absent, matching the
            // hidden mode rows.
            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant))
            {
                vm.CmdTemp.ActionModeCtrl = vm.ActionModeCtrl;
            }
            else
            {
                vm.CmdTemp.ActionModeCtrl = vm.ActionModeCtrl = 0;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc))
            {
                vm.CmdTemp.ActionModeTc = vm.ActionModeTc;
            }
            else
            {
                vm.CmdTemp.ActionModeTc = vm.ActionModeTc = 0;
            }

            // The digital action, the disable action, and the digital and calendar disable flags
            // have no feature condition and are copied as they are.
            vm.CmdTemp.ActionDigital = vm.ActionDigital;

            vm.CmdTemp.ActionDisable = vm.ActionDisable;

            vm.CmdTemp.DisableFlagDigital = vm.DisableFlagDigital;
            vm.CmdTemp.DisableFlagCalendar = vm.DisableFlagCalendar;

            // Each feature-specific disable flag is kept only when its feature flag is set;
            // otherwise it is cleared in both CmdTemp and vm.
            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F512Ecp))
            {
                vm.CmdTemp.DisableFlagEs = vm.DisableFlagEs;
            }
            else
            {
                vm.CmdTemp.DisableFlagEs = vm.DisableFlagEs = false;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1024Occupancy))
            {
                vm.CmdTemp.DisableFlagOccupancy = vm.DisableFlagOccupancy;
            }
            else
            {
                vm.CmdTemp.DisableFlagOccupancy = vm.DisableFlagOccupancy = false;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F2048OutsideLight))
            {
                vm.CmdTemp.DisableFlagOutdoorLight = vm.DisableFlagOutdoorLight;
            }
            else
            {
                vm.CmdTemp.DisableFlagOutdoorLight = vm.DisableFlagOutdoorLight = false;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F256HallwayLight))
            {
                vm.CmdTemp.DisableFlagRoomLight = vm.DisableFlagRoomLight;
            }
            else
            {
                vm.CmdTemp.DisableFlagRoomLight = vm.DisableFlagRoomLight = false;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F16384StairwayLight))
            {
                vm.CmdTemp.DisableFlagCorridorLight = vm.DisableFlagCorridorLight;
            }
            else
            {
                vm.CmdTemp.DisableFlagCorridorLight = vm.DisableFlagCorridorLight = false;
            }

            // The Sequence A and B disable flags depend on F1Relay being absent, not on
            // F4096SequenceA or F8192SequenceB, which only drive their visibility.
            if (false == vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1Relay))
            {
                vm.CmdTemp.DisableFlagSequenceA = vm.DisableFlagSequenceA;
                vm.CmdTemp.DisableFlagSequenceB = vm.DisableFlagSequenceB;
            }
            else
            {
                vm.CmdTemp.DisableFlagSequenceA = vm.DisableFlagSequenceA = false;
                vm.CmdTemp.DisableFlagSequenceB = vm.DisableFlagSequenceB = false;
            }

            // Relay configurations clear all fifteen setpoint enables. Otherwise level enables
            // pass through, and lux and Tc enables each need their own flag. For example,
            // F32Constant set with F4Tc clear keeps the lux enables and clears the Tc enables.
            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1Relay))
            {
                vm.CmdTemp.EnableSetS1Level = vm.EnableSetS1Level = false;
                vm.CmdTemp.EnableSetS2Level = vm.EnableSetS2Level = false;
                vm.CmdTemp.EnableSetS3Level = vm.EnableSetS3Level = false;
                vm.CmdTemp.EnableSetS4Level = vm.EnableSetS4Level = false;
                vm.CmdTemp.EnableSetS5Level = vm.EnableSetS5Level = false;

                vm.CmdTemp.EnableSetS1Lux = vm.EnableSetS1Lux = false;
                vm.CmdTemp.EnableSetS2Lux = vm.EnableSetS2Lux = false;
                vm.CmdTemp.EnableSetS3Lux = vm.EnableSetS3Lux = false;
                vm.CmdTemp.EnableSetS4Lux = vm.EnableSetS4Lux = false;
                vm.CmdTemp.EnableSetS5Lux = vm.EnableSetS5Lux = false;

                vm.CmdTemp.EnableSetS1Tc = vm.EnableSetS1Tc = false;
                vm.CmdTemp.EnableSetS2Tc = vm.EnableSetS2Tc = false;
                vm.CmdTemp.EnableSetS3Tc = vm.EnableSetS3Tc = false;
                vm.CmdTemp.EnableSetS4Tc = vm.EnableSetS4Tc = false;
                vm.CmdTemp.EnableSetS5Tc = vm.EnableSetS5Tc = false;
            }
            else
            {
                vm.CmdTemp.EnableSetS1Level = vm.EnableSetS1Level;
                vm.CmdTemp.EnableSetS2Level = vm.EnableSetS2Level;
                vm.CmdTemp.EnableSetS3Level = vm.EnableSetS3Level;
                vm.CmdTemp.EnableSetS4Level = vm.EnableSetS4Level;
                vm.CmdTemp.EnableSetS5Level = vm.EnableSetS5Level;

                if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant))
                {
                    vm.CmdTemp.EnableSetS1Lux = vm.EnableSetS1Lux;
                    vm.CmdTemp.EnableSetS2Lux = vm.EnableSetS2Lux;
                    vm.CmdTemp.EnableSetS3Lux = vm.EnableSetS3Lux;
                    vm.CmdTemp.EnableSetS4Lux = vm.EnableSetS4Lux;
                    vm.CmdTemp.EnableSetS5Lux = vm.EnableSetS5Lux;
                }
                else
                {
                    vm.CmdTemp.EnableSetS1Lux = vm.EnableSetS1Lux = false;
                    vm.CmdTemp.EnableSetS2Lux = vm.EnableSetS2Lux = false;
                    vm.CmdTemp.EnableSetS3Lux = vm.EnableSetS3Lux = false;
                    vm.CmdTemp.EnableSetS4Lux = vm.EnableSetS4Lux = false;
                    vm.CmdTemp.EnableSetS5Lux = vm.EnableSetS5Lux = false;
                }

                if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F4Tc))
                {
                    vm.CmdTemp.EnableSetS1Tc = vm.EnableSetS1Tc;
                    vm.CmdTemp.EnableSetS2Tc = vm.EnableSetS2Tc;
                    vm.CmdTemp.EnableSetS3Tc = vm.EnableSetS3Tc;
                    vm.CmdTemp.EnableSetS4Tc = vm.EnableSetS4Tc;
                    vm.CmdTemp.EnableSetS5Tc = vm.EnableSetS5Tc;
                }
                else
                {
                    vm.CmdTemp.EnableSetS1Tc = vm.EnableSetS1Tc = false;
                    vm.CmdTemp.EnableSetS2Tc = vm.EnableSetS2Tc = false;
                    vm.CmdTemp.EnableSetS3Tc = vm.EnableSetS3Tc = false;
                    vm.CmdTemp.EnableSetS4Tc = vm.EnableSetS4Tc = false;
                    vm.CmdTemp.EnableSetS5Tc = vm.EnableSetS5Tc = false;
                }
            }

            // Setpoint values are copied whatever their enables; only the enables above are
            // filtered. Tc values come from each combo's PValue.
            vm.CmdTemp.LevelS1 = vm.LevelS1;
            vm.CmdTemp.LevelS2 = vm.LevelS2;
            vm.CmdTemp.LevelS3 = vm.LevelS3;
            vm.CmdTemp.LevelS4 = vm.LevelS4;
            vm.CmdTemp.LevelS5 = vm.LevelS5;

            vm.CmdTemp.LuxS1 = vm.LuxS1;
            vm.CmdTemp.LuxS2 = vm.LuxS2;
            vm.CmdTemp.LuxS3 = vm.LuxS3;
            vm.CmdTemp.LuxS4 = vm.LuxS4;
            vm.CmdTemp.LuxS5 = vm.LuxS5;

            vm.CmdTemp.TcS1 = vm.TcS1.PValue;
            vm.CmdTemp.TcS2 = vm.TcS2.PValue;
            vm.CmdTemp.TcS3 = vm.TcS3.PValue;
            vm.CmdTemp.TcS4 = vm.TcS4.PValue;
            vm.CmdTemp.TcS5 = vm.TcS5.PValue;

            // A disabled condition stores selection 0. Optional conditions store disabled and 0
            // when their feature is missing, while vm keeps its own enable and selection.
            vm.CmdTemp.StatusLightEnable = vm.StatusLightEnable;
            vm.CmdTemp.StatusLightSel = (vm.StatusLightEnable) ? (vm.StatusLightSel) : (0);

            vm.CmdTemp.StatusDigitalEnable = vm.StatusDigitalEnable;
            vm.CmdTemp.StatusDigitalSel = (vm.StatusDigitalEnable) ? (vm.StatusDigitalSel) : (0);

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F1024Occupancy))
            {
                vm.CmdTemp.StatusOccupancyEnable = vm.StatusOccupancyEnable;
                vm.CmdTemp.StatusOccupancySel = (vm.StatusOccupancyEnable) ? (vm.StatusOccupancySel) : (0);
            }
            else
            {
                vm.CmdTemp.StatusOccupancyEnable = false;
                vm.CmdTemp.StatusOccupancySel = 0;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F2048OutsideLight))
            {
                vm.CmdTemp.StatusOutdoorLightEnable = vm.StatusOutdoorLightEnable;
                vm.CmdTemp.StatusOutdoorLightSel = (vm.StatusOutdoorLightEnable) ? (vm.StatusOutdoorLightSel) : (0);
            }
            else
            {
                vm.CmdTemp.StatusOutdoorLightEnable = false;
                vm.CmdTemp.StatusOutdoorLightSel = 0;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F256HallwayLight))
            {
                vm.CmdTemp.StatusRoomLightEnable = vm.StatusRoomLightEnable;
                vm.CmdTemp.StatusRoomLightSel = (vm.StatusRoomLightEnable) ? (vm.StatusRoomLightSel) : (0);
            }
            else
            {
                vm.CmdTemp.StatusRoomLightEnable = false;
                vm.CmdTemp.StatusRoomLightSel = 0;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F16384StairwayLight))
            {
                vm.CmdTemp.StatusCorridorLightEnable = vm.StatusCorridorLightEnable;
                vm.CmdTemp.StatusCorridorLightSel = (vm.StatusCorridorLightEnable) ? (vm.StatusCorridorLightSel) : (0);
            }
            else
            {
                vm.CmdTemp.StatusCorridorLightEnable = false;
                vm.CmdTemp.StatusCorridorLightSel = 0;
            }

            if (vm.CfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.F32Constant))
            {
                vm.CmdTemp.StatusModeConstantEnable = vm.StatusModeConstantEnable;
                vm.CmdTemp.StatusModeConstantSel = (vm.StatusModeConstantEnable) ? (vm.StatusModeConstantSel) : (0);
            }
            else
            {
                vm.CmdTemp.StatusModeConstantEnable = false;
                vm.CmdTemp.StatusModeConstantSel = 0;
            }

            // This count reads vm enables without feature checks, unlike the one in
            // UpdateVisibility. Light and Occupancy enabled with F1024Occupancy clear counts 2
            // here, so LogicOrAnd is kept, while the panel's count is 1. With 0 or 1, the stored
            // logic is 0.
            int count = (vm.StatusLightEnable ? 1 : 0) +
                (vm.StatusDigitalEnable ? 1 : 0) +
                (vm.StatusOccupancyEnable ? 1 : 0) +
                (vm.StatusOutdoorLightEnable ? 1 : 0) +
                (vm.StatusRoomLightEnable ? 1 : 0) +
                (vm.StatusCorridorLightEnable ? 1 : 0) +
                (vm.StatusModeConstantEnable ? 1 : 0);

            if (count > 1)
            {
                vm.CmdTemp.LogicOrAnd = vm.LogicOrAnd;
            }
            else
            {
                vm.CmdTemp.LogicOrAnd = 0;
            }

            // The adjustment target and mode are copied without any checks.
            vm.CmdTemp.AdjTarget = vm.AdjTarget;
            vm.CmdTemp.AdjMode = vm.AdjMode;
        }
    }
}
