/*
 * Checks how function option models are built, saved, restored and filled from controller data.
 * Option sets are built by a helper into the in-memory Options store. Local-group links are
 * written as formatted text and read back with their concrete types. Controller JSON is merged
 * into calendars, statuses and links, and smart-light deltas and output labels are checked. Each
 * test builds its own options, so no state passes between tests.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class FunctionOptionModelsTests
    {
        /// <summary>
        /// Filters the store by type, then requires exactly one option with the given system name;
        /// Single throws on none or several, which fails the calling test.
        /// </summary>
        private static T Option<T>(Options options, string sysName) where T : FunctionOptionBase
            => options.All.OfType<T>().Single(o => o.Identifier.SystemName == sysName);

        [Fact]
        public void FunctionGetsItsLocalGroupsAndCalendarAndTheirLinksAreStoredWithTheirTypes()
        {
            var options = new Options();
            // Builds the digital output's options for owner 7 into the store, with ids from Ids;
            // the lookups below find only what this call added.
            DctOutputDigitalOptionHelper.SetupOptions(7, new Ids(), options);

            var commands = Option<LocalGroupOptions>(options, DctOutputDigitalOptionHelper.LocalCommands);
            Assert.NotNull(Option<RtcActivities>(options, DctOutputDigitalOptionHelper.RtcLocal));
            // The owner id passed to SetupOptions is carried into the option's identifier.
            Assert.Equal(7, commands.Identifier.OwnerId);

            commands.AddToLinks(DctOutputDigitalEnum.GeDefaultLinkCommandPush());
            // The id is set after adding and before SaveLinks, so the saved text must carry 42 for
            // the check after the round trip.
            commands.LinksList[0].Id = 42;
            // SaveLinks commits the list into LinksAsset; the next test shows that links added
            // after it are lost on LoadLinks.
            commands.SaveLinks();

            // The data access stores the asset as text and reads it into a new option.
            var stored = new LocalGroupOptions(1, 7, DctOutputDigitalOptionHelper.LocalCommands);
            // Only the formatted text crosses over, so LinkPush and its ActionMultistate click
            // must be rebuilt from that text alone.
            stored.LinksAsset.SetFromFormattedText(commands.LinksAsset.GetAsFormattedText());

            var push = Assert.IsType<LinkPush>(Assert.Single(stored.LinksList));
            Assert.Equal(42, push.Id);
            var click = Assert.IsType<ActionMultistate>(push.Click);
            // Both sides are compared as int pairs: force-on as action, On as value.
            Assert.Equal(((int)DctOutputDigitalEnum.ActionEnum.A01_SetForceOn, (int)DctOutputDigitalEnum.ArgumentEnum.On), (click.Action, click.Value));
        }

        [Fact]
        public void LocalGroupDropsUnsavedLinksAndReadsTheControllersLinksIntoItsOwn()
        {
            var group = new LocalGroupOptions(1, 7, "LocalOutputs");
            group.AddToLinks(new LinkOutput { Id = 5 });
            group.SaveLinks();
            group.AddToLinks(new LinkOutput { Id = 6 });
            // LoadLinks rebuilds the list from the last saved state, so link 6, added after
            // SaveLinks, is dropped and only 5 remains.
            group.LoadLinks();
            Assert.Equal(new[] { 5 }, group.LinksList.Select(o => o.Id));

            JObject sent = JObject.Parse(group.GetSerializedObject());
            Assert.Equal(5, (int)sent["links"][0]["Id"]);
            // The object sent to the controller has the Id but no $type member, unlike the stored
            // asset text.
            Assert.Null(sent["links"][0]["$type"]);

            // The controller's text has no types: a known id is read into its link, others are ignored.
            group.UpdateFromSerializedObject("{\"links\":[{\"Id\":5,\"Inv\":true},{\"Id\":9,\"Inv\":true}]}");
            // The known link 5 takes Inverted from the controller's Inv, while the unknown id 9
            // adds no entry, so the list still holds one link.
            Assert.True(((LinkOutput)Assert.Single(group.LinksList)).Inverted);
        }

        [Fact]
        public void ControllerCalendarReplacesActivitiesKeepingTheirActionsAndCommand()
        {
            var rtc = new RtcActivities(3, 7, "RtcLocal", null);
            // Two activities at indices 0 and 1 with actions 2 and 3; the controller reply below
            // names only index 1.
            rtc.AddToActivities(0, true, 3600, 1, 0xFFF, 0x7F, "on", new ActionInt(2));
            rtc.AddToActivities(1, true, 7200, 1, 0xFFF, 0x7F, "off", new ActionInt(3));

            // After the update the calendar holds only the i=1 entry, with the reply's enable,
            // time, days, months and weekdays, and the command enum is kept for the cmd field.
            RtcHelper.UpdaleLocalCalendar(rtc, "{\"r\":[{\"i\":1,\"e\":false,\"t\":60,\"d\":2,\"m\":1,\"w\":4}]}", RtcHelper.CmdEnum.FxControlDigital);

            var act = Assert.Single(rtc.Acts.RtcList);
            Assert.Equal((false, 60, 2, 1, 4), (act.Enable, act.Time, act.Days, act.Months, act.WeekDays));
            // The action is not in the reply, so the 3 comes from the local activity at index 1.
            Assert.Equal(3, Assert.IsType<ActionInt>(act.Action).Action);
            Assert.Equal((int)RtcHelper.CmdEnum.FxControlDigital, (int)JObject.Parse(rtc.GetSerializedObject())["cmd"]);
        }

        [Fact]
        public void SmartLightActionDeltasCountOnlyForADeltaActionOnALightThatHasThem()
        {
            var saved = new ActionSmartLight { ActionBasic = SmartLightEnum.ActionBasicDelta };
            var edited = new ActionSmartLight { ActionBasic = SmartLightEnum.ActionBasicDelta, ActionDeltaTc = 10, ActionDeltaLevel = 5 };

            // With the Tc flag, the differing delta Tc and level (10 and 5 against unset) make the
            // action count as modified.
            Assert.True(ActionSmartLight.IsModified(saved, edited, SmartLightEnum.CfgFlagEnum.F03Tc));
            // An on/off light without Tc has neither a level nor a colour temperature to move.
            Assert.False(ActionSmartLight.IsModified(saved, edited, SmartLightEnum.CfgFlagEnum.F01OnOff));

            // With both switched to the On action, the same differing delta fields no longer
            // count.
            saved.ActionBasic = edited.ActionBasic = SmartLightEnum.ActionBasicOn;
            Assert.False(ActionSmartLight.IsModified(saved, edited, SmartLightEnum.CfgFlagEnum.F03Tc));
            // F03Tc and F4Tc are the same enum value, so either name selects the Tc case.
            Assert.Equal(SmartLightEnum.CfgFlagEnum.F03Tc, SmartLightEnum.CfgFlagEnum.F4Tc);
        }

        [Fact]
        public void DigitalOutputStatusReadsTheControllersLiveValues()
        {
            var status = new DctOutputDigitalStatus(4, 7, "Status", null);
            // Short keys s, f, vo, vi and td map to State, Flags, ValueOutput, ValueInput and
            // TimerDisableLive.
            status.UpdateFromSerializedObject("{\"s\":3,\"f\":5,\"vo\":1,\"vi\":1,\"td\":30}");

            Assert.Equal((3, 5, 1, 1, 30), (status.State.CurrentValue, status.Flags.CurrentValue, status.ValueOutput.CurrentValue,
                status.ValueInput.CurrentValue, status.TimerDisableLive.CurrentValue));
            // Live data lands only in CurrentValue; the stored Value stays 0.
            Assert.Equal(0, status.State.Value);
        }

        [Fact]
        public void OutputLabelsStartAsOffAndOnUnderTheOutputsOwnLabelsTitle()
        {
            var digital = new DctOutputDigitalSettings(4, 7, DctOutputDigitalOptionHelper.Settings, null);
            var multistate = new DctOutputMultistateSettings(5, 7, "Settings", null);

            Assert.Equal(new Dictionary<int, string> { { 0, "OFF" }, { 1, "ON" } }, digital.Labels.Items);
            // Assert.Same: each output type's labels use that type's own localization key object.
            Assert.Same(FENTATIA.Localization.Keys.Function.DctOutputDigital.Parameters.Labels, digital.Labels.LocalizationKey);
            Assert.Same(FENTATIA.Localization.Keys.Function.DctOutputMultistate.Parameters.Labels, multistate.Labels.LocalizationKey);
        }

        [Fact]
        public void ClockActivityKeepsItsDescriptionAndCommandsWhenWrittenAndReadBack()
        {
            var activity = new FunctionOptionRtcActivity(1, 5, "rtcActivity");
            activity.Description.Value = "Morning wash";
            var command = new ProgramActionCommand(9);
            command.Request.Value = 2;
            activity.Commands.AddCommand(command);

            var read = new FunctionOptionRtcActivity(2, 5, "rtcActivity");
            // Reading an activity's JSON needs a command deserializer, here the one the factory
            // returns for the program function's part number.
            read.UpdateFromSerializedObject(new DeserializationInfo { SerializedContent = activity.GetSerializedObject(), ActivityCommandDeserializer = ActivityCommandsDeserializerFactory.GetFromPartNumber("FN__Program") });
            Assert.Equal("Morning wash", read.Description.Value);

            // The data access stores the commands as text and reads them into a new option.
            var stored = new FunctionOptionRtcActivity(3, 5, "rtcActivity");
            // The commands also round-trip as formatted text, keeping the concrete
            // ProgramActionCommand and its Request of 2.
            stored.Commands.SetFromFormattedText(activity.Commands.GetAsFormattedText());
            Assert.Equal(2, Assert.IsType<ProgramActionCommand>(Assert.Single(stored.Commands.GetCommands())).Request.Value);
        }
    }
}
