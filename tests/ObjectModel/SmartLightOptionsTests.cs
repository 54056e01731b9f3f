/*
 * Exercises the smart light function's options through the same paths the tool uses. SetupOptions
 * fills an Options collection, the Option helper picks one by type and system name, and each test
 * drives an option's Json in one direction or both. The live statuses are fed controller Json and
 * their CurrentValue is checked; the settings, scenes and sequences are serialized, read into a
 * freshly built option and compared. Other tests cover the SmartLightEnum helpers that map
 * configuration flags to commands, work modes and temperature modes, and the option list that
 * GetOptions builds for the first generation of the function.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.RoomLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class SmartLightOptionsTests
    {
        /// <summary>
        /// Single fails the test when no option, or more than one, of type T carries that system
        /// name, so a missing or duplicated option shows up here rather than as a wrong value
        /// later.
        /// </summary>
        private static T Option<T>(Options options, string sysName) where T : FunctionOptionBase
            => options.All.OfType<T>().Single(o => o.Identifier.SystemName == sysName);

        [Fact]
        public void StatusesOfTheFunctionReadTheControllersLiveJson()
        {
            var options = new Options();
            FnSmartLightOptionHelper.SetupOptions(7, new Ids(), options);

            var room = Option<SmartLightRoomLightStatus>(options, "RoomLightStatus");
            // The short keys s, don, l and li land in State, DelayOnLive, Lux and LuxInv, as the
            // tuple below checks.
            room.UpdateFromSerializedObject("{\"s\":2,\"don\":30,\"l\":412,\"li\":true}");
            Assert.Equal((2, 30, 412, true), (room.State.CurrentValue, room.DelayOnLive.CurrentValue, room.Lux.CurrentValue, room.LuxInv.CurrentValue));
            // A key the Json lacks leaves its asset as it was.
            Assert.Equal(0, room.DelayOffLive.CurrentValue);

            var lux = Option<CtrlLuxStatus>(options, "CtrlLuxStatus");
            // Here lt, le, lc and l1 feed LuxTarget, LuxEstimated, Level and Level1.
            lux.UpdateFromSerializedObject("{\"lt\":500,\"le\":480,\"lc\":63,\"l1\":40}");
            Assert.Equal((500, 480, 63, 40), (lux.LuxTarget.CurrentValue, lux.LuxEstimated.CurrentValue, lux.Level.CurrentValue, lux.Level1.CurrentValue));
        }

        [Fact]
        public void SettingsAndCommandsTravelToTheControllerAndBack()
        {
            var options = new Options();
            FnSmartLightOptionHelper.SetupOptions(7, new Ids(), options);

            var room = Option<SmartLightRoomLight>(options, "RoomLight");
            room.SpOn.Value = 150;
            room.ActionOn.Cmd.ActionBasic = (int)SmartLightEnum.ActionBasicEnum.A01On;
            room.ActionOn.Cmd.ActionScene = 3;
            // The Json is checked twice: by its raw keys, which the controller reads, and by
            // reading it back into a new option.
            string json = room.GetSerializedObject();

            var jo = JObject.Parse(json);
            Assert.Equal(150, (int)jo["son"]);
            // The on action is nested: its scene sits under aon as asc rather than at the top
            // level.
            Assert.Equal(3, (int)jo["aon"]["asc"]);

            var read = new SmartLightRoomLight(1, 7, "RoomLight", null);
            read.UpdateFromSerializedObject(json);
            // SpOn is compared through Value after LiveDataStore, while ActionOn.Cmd is compared
            // straight after the update.
            read.SpOn.LiveDataStore();
            Assert.Equal(150, read.SpOn.Value);
            Assert.Equal(3, read.ActionOn.Cmd.ActionScene);

            // The command option sends the smart light command flat, as the function reads it back.
            var action = Option<SmartLightAction>(options, "Action");
            action.Action.Cmd.ActionBasic = (int)SmartLightEnum.ActionBasicEnum.A02Off;
            // Deserializing straight into ActionSmartLight, with no wrapper type, shows the
            // command Json is the bare command; A02Off cast to int gives the 2 asserted.
            var sent = JsonConvert.DeserializeObject<FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight>(action.GetSerializedObject());
            Assert.Equal(2, sent.ActionBasic);
        }

        [Fact]
        public void AnOnOffLightOffersNoDeltaCommand()
        {
            // The map of basic actions depends on the configuration flag: F01OnOff gives the
            // on/off map and F06Constant a dimmer map, and only the second contains A04Delta.
            var onOff = SmartLightEnum.GetActionBasicMap((int)SmartLightEnum.CfgFlagEnum.F01OnOff);
            var dimmer = SmartLightEnum.GetActionBasicMap((int)SmartLightEnum.CfgFlagEnum.F06Constant);

            Assert.DoesNotContain((int)SmartLightEnum.ActionBasicEnum.A04Delta, onOff.Keys);
            Assert.Contains((int)SmartLightEnum.ActionBasicEnum.A04Delta, dimmer.Keys);
            Assert.Equal(SmartLightEnum.FunctionEnum.NoFunction, SmartLightEnum.GetFunctionEnum(0));
            Assert.Equal(SmartLightEnum.FunctionEnum.OnOff, SmartLightEnum.GetFunctionEnum((int)SmartLightEnum.CfgFlagEnum.F01OnOff));
        }

        /// <summary>
        /// Minimal id helper for GetOptions: GetNewId hands out 1, 2, 3 and so on, the snapshot and
        /// restore calls do nothing, and Reset starts the count again at 1, so every id it gives
        /// within one test is different.
        /// </summary>
        private class Uids : IUniqueIdentifierHelper
        {
            private int _next = 1;
            public int GetNewId() => _next++;
            public void RevertLastSnapshot() { }
            public void TakeSnapshot() { }
            public void RestoreUid(int restoredId, int? previousId = null) { }
            public void Reset() => _next = 1;
        }

        [Fact]
        public void FirstGenerationGetsEveryOptionItReadsWithItsDefaults()
        {
            var options = FnSmartLightOptionHelper.GetOptions(9, new Uids());
            // ToDictionary throws on a repeated key, so this line also fails the test if two
            // options share a system name.
            var byName = options.ToDictionary(o => o.Identifier.SystemName);

            // Names and types as the first generation's function reads them back.
            Assert.IsType<SmartLightStatus>(byName["SmartLightStatus"]);
            Assert.IsType<SmartLightInfo>(byName["SmartLightInfo"]);
            Assert.IsType<FunctionOptionEnum<SmartLightWorkModes>>(byName["SmartLightWorkMode"]);
            // Each short name is prefixed with SmartLight, so S1Action is looked up as
            // SmartLightS1Action.
            foreach (var n in new[] { "S1Action", "S5Action", "EnergySaveActionA", "RoomPresenceOff", "DayOnAction", "NightOffAction" })
                Assert.IsType<SmartLightAction>(byName["SmartLight" + n]);
            foreach (var n in new[] { "SoftStartS3", "SoftStopS5", "Dali8FadeRate", "LuxCalLevel4", "ZoneCalSlave2Low", "NightOffDelay", "DisableTimeout" })
                Assert.IsType<FunctionOptionInt>(byName["SmartLight" + n]);
            Assert.IsType<FunctionOptionDouble>(byName["SmartLightLuxCalDayLightK"]);
            Assert.IsType<SmartLightTableTc>(byName["SmartLightTableTc8"]);
            Assert.IsType<SmartLightSequence>(byName["SmartLightSeqB4"]);

            // The DALI type 8 limits start at the defaults the function falls back to.
            Assert.Equal(254, ((FunctionOptionInt)byName["SmartLightDali8HighestLevel"]).Content.Value);
            Assert.Equal(1, ((FunctionOptionInt)byName["SmartLightDali8LowestTc"]).Content.Value);
            Assert.True(((FunctionOptionBool)byName["SmartLightFailStateWithMemory"]).Content.Value);

            // Every option and additional id is a new id of the function's helper.
            var ids = options.Select(o => (o.GetManagedAsset("ParameterId") as AssetInt).Value).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            // Each option is owned by function 9, the id passed to GetOptions.
            Assert.All(options, o => Assert.Equal(9, o.Identifier.OwnerId));
        }

        [Fact]
        public void FirstGenerationStatusReadsItsOwnKeysOnly()
        {
            var status = new SmartLightStatus(1, 9, "SmartLightStatus", null);
            // Only s, ws, as and ds are present; ws 3 must include the ConstantMode flag, as 8
            // must read as DayOn, and ds sets DimmerSet to 60.
            status.UpdateFromSerializedObject("{\"s\":2,\"ws\":3,\"as\":8,\"ds\":60}");
            Assert.True(status.WorkingStatus.CurrentValue.HasFlag(SmartLightStatus.WorkingStatusEnum.ConstantMode));
            Assert.Equal(SmartLightStatus.AutomationStatusEnum.DayOn, status.AutomationStatus.CurrentValue);
            Assert.Equal(60, status.DimmerSet.CurrentValue);
            // A v2 Json carries none of them and leaves them as they were.
            status.UpdateFromSerializedObject("{\"s\":1}");
            Assert.Equal(60, status.DimmerSet.CurrentValue);
        }

        [Fact]
        public void WorkAndTemperatureModesSetTheBitsTheCompileReads()
        {
            var flags = SmartLightEnum.CfgFlagEnum.EnergySave;
            // Each helper takes the current flags and returns new ones, so the work mode and
            // temperature mode are applied in turn on top of EnergySave and must not clear each
            // other's bits.
            flags = SmartLightEnum.GetFlagsFromWorkMode(flags, 5);
            flags = SmartLightEnum.GetFlagsFromTemperatureMode(flags, 2);

            Assert.Equal(5, SmartLightEnum.GetWorkModeByFlags(flags));
            Assert.Equal(2, SmartLightEnum.GetTemperatureModeByFlags(flags));
            Assert.True(flags.HasFlag(SmartLightEnum.CfgFlagEnum.EnergySave));
            // Constant light with two zones: outputs balanced, zone 1 required, zone 2 not.
            Assert.True(flags.HasFlag(SmartLightEnum.CfgFlagEnum.OutputBalance) && flags.HasFlag(SmartLightEnum.CfgFlagEnum.ZonesBalance));
            Assert.False(flags.HasFlag(SmartLightEnum.CfgFlagEnum.SelectZone2First));
            // The external colour table: Tc on, neither local source.
            Assert.True(flags.HasFlag(SmartLightEnum.CfgFlagEnum.WebMode));
            Assert.False(flags.HasFlag(SmartLightEnum.CfgFlagEnum.WebModeWebMaster) || flags.HasFlag(SmartLightEnum.CfgFlagEnum.CtrlTUnique));

            // Switching to on/off drops the dimmer bits and keeps the others.
            flags = SmartLightEnum.GetFlagsFromWorkMode(flags, 0);
            Assert.False(flags.HasFlag(SmartLightEnum.CfgFlagEnum.CfgIsDimmer) || flags.HasFlag(SmartLightEnum.CfgFlagEnum.Control));
            Assert.True(flags.HasFlag(SmartLightEnum.CfgFlagEnum.Tc));
        }

        [Fact]
        public void CustomScenesAndSequenceStepsKeepWhatTheEditorsSave()
        {
            var options = new Options();
            FnSmartLightOptionHelper.SetupOptions(7, new Ids(), options);

            // A custom scene keeps its name and whether only the bus reaches it.
            var scene = Option<SmartLightScene>(options, "S2");
            // Name and BusOnly are set through Value and read back on the new scene through
            // CurrentValue.
            scene.Name.Value = "Meeting";
            scene.BusOnly.Value = true;
            var readScene = new SmartLightScene(1, 7, "S2", null);
            readScene.UpdateFromSerializedObject(scene.GetSerializedObject());
            Assert.Equal(("Meeting", true), (readScene.Name.CurrentValue, readScene.BusOnly.CurrentValue));

            // A sequence keeps its steps in order, each with its delay and command, and its target.
            var sequence = Option<SmartLightSequence>(options, "SequenceA");
            // SequenceRecord takes the step's delay first and then its command: a delay of 30
            // before scene 3, then basic action 2 with no delay.
            sequence.Sequence.SequenceList.Add(new SequenceRecord(30, new FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight { ActionScene = 3 }));
            sequence.Sequence.SequenceList.Add(new SequenceRecord(0, new FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight { ActionBasic = 2 }));
            sequence.EnableTarget.Value = true;
            sequence.Target.Value = 40;
            var readSequence = new SmartLightSequence(1, 7, true, "SequenceA", null);
            readSequence.UpdateFromSerializedObject(sequence.GetSerializedObject());
            // The delays come back as 30 then 0, so the list order survives the Json.
            Assert.Equal(new[] { 30, 0 }, readSequence.Sequence.SequenceList.Select(o => o.Delay));
            Assert.Equal((3, 2), (readSequence.Sequence.SequenceList[0].Action.ActionScene, readSequence.Sequence.SequenceList[1].Action.ActionBasic));
            Assert.Equal((true, 40), (readSequence.EnableTarget.Value, readSequence.Target.Value));
        }

        [Fact]
        public void TheRtcChoiceIsStoredAndEditedDisableFlagsCountAsChanges()
        {
            var prefs = new SmartLightUiPreferences(1, 7, "SmartLightUiPreferences");
            // IsInvolvedRtc is set on one preferences option and read into a second with another
            // id but the same owner and name.
            prefs.IsInvolvedRtc.Value = true;
            var read = new SmartLightUiPreferences(2, 7, "SmartLightUiPreferences");
            read.UpdateFromSerializedObject(prefs.GetSerializedObject());
            Assert.True(read.IsInvolvedRtc.Value);

            // A default command stands for the saved one; each edit below differs from it only in
            // one disable flag.
            var saved = new FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight();
            // Setting DisableFlagRoomLight counts as a change when the function's flag is
            // F09RoomLight.
            Assert.True(FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight.IsModified(saved, new() { DisableFlagRoomLight = true }, SmartLightEnum.CfgFlagEnum.F09RoomLight));
            // DisableFlagSequenceA counts as a change even with no configuration flag at all.
            Assert.True(FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionSmartLight.IsModified(saved, new() { DisableFlagSequenceA = true }, SmartLightEnum.CfgFlagEnum.None));
        }
    }
}
