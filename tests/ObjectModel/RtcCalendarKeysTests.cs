/*
 * Checks the JSON keys of the calendar body for a local calendar and a smart calendar. The
 * start-up flag goes under "s", and activities go under "r" with their fields in a fixed order.
 * Each activity carries either an action, a level or a list of commands. Reading the same body
 * back into an option updates the existing activity with the matching index.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The calendar bodies against 017's ApiNotes (ClocksCalendarNote, OutputsCalendarNote,
    // SmartCalendarRtcSmart): {"s", "r": [{"i", "e", "de", "t", "d", "m", "w", "a" or "l" or "c"}]}.
    public class RtcCalendarKeysTests
    {
        [Fact]
        public void CalendarsGoToTheControllerUnderTheNotesKeysAndReadBackFromThem()
        {
            var local = new RtcActivities(3, 7, "RtcLocal", null);
            local.StartUp.Value = true;
            local.AddToActivities(0, true, 3600, 1, 0xFFF, 0x7F, "on", new ActionInt(2));
            local.AddToActivities(1, false, 7200, 2, 1, 4, "level", null, 1);
            JObject sent = JObject.Parse(local.GetSerializedObject());

            Assert.True((bool)sent["s"]);
            JArray r = (JArray)sent["r"];
            // The key order is asserted, so the description comes after the date fields and the
            // action comes last.
            Assert.Equal(new[] { "i", "e", "t", "d", "m", "w", "de", "a" }, ((JObject)r[0]).Properties().Select(p => p.Name));
            Assert.Equal(2, (int)r[0]["a"]["val"]);
            // The second activity has a level and no action, so it sends "l" and omits "a".
            Assert.Equal((1, false, "level", 1), ((int)r[1]["i"], (bool)r[1]["e"], (string)r[1]["de"], (int)r[1]["l"]));
            Assert.Null(r[1]["a"]);

            // The controller sends the same body back: the start-up flag and the times follow it.
            var read = new RtcActivities(3, 7, "RtcLocal", null);
            // The read updates this existing activity at index 1 from the body, replacing its
            // enable, time, date fields, description and level.
            read.AddToActivities(1, true, 0, 0, 0, 0, "", (BaseAction)null);
            read.UpdateFromSerializedObject(sent.ToString());
            Assert.True(read.StartUp.Value);
            var back = read.Acts.RtcList.Single(a => a.Idx == 1);
            Assert.Equal((false, 7200, 2, 1, 4, "level", 1), (back.Enable, back.Time, back.Days, back.Months, back.WeekDays, back.Description, back.Level));

            var smart = new RtcActivities(4, 8, "RtcSmart", null);
            // The smart calendar loads and saves its activities around the edit. Its activities
            // send their commands under "c", each with a function id and an action, instead of
            // "a".
            smart.LoadActivities();
            smart.AddToActivities(0, true, 60, 1, 1, 1, "x", new List<FxCommand> { new FxCommand(12, new ActionInt(5)) });
            smart.SaveActivities();
            JObject ev = (JObject)JObject.Parse(smart.GetSerializedObject())["r"][0];
            Assert.Null(ev["a"]);
            Assert.Equal((12, 5), ((int)ev["c"][0]["fid"], (int)ev["c"][0]["a"]["val"]));
        }
    }
}
