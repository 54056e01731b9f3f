/*
 * Checks that RtcActivities keeps only saved activities across a text round trip. One activity
 * with two commands is saved, and a second is added afterwards without saving. The Acts asset's
 * formatted text is then loaded into a fresh option, and only the saved activity comes back, with
 * its description, time and both commands in order.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class SmartCalendarActivitiesTests
    {
        [Fact]
        public void SavedActivitiesKeepTheirCommandsThroughTheStoredTextAndUnsavedOnesAreDropped()
        {
            var rtc = new RtcActivities(3, 7, "RtcSmart", null);
            rtc.LoadActivities();
            rtc.AddToActivities(0, true, 3600, 1, 0xFFF, 0x7F, "morning",
                new List<FxCommand> { new FxCommand(12, new ActionInt(2)), new FxCommand(13, new ActionInt(5)) });
            rtc.SaveActivities();
            // Added after SaveActivities, so it must not appear in the text read below.
            rtc.AddToActivities(1, true, 7200, 1, 0xFFF, 0x7F, "unsaved", null);

            // The data access stores the asset as text and reads it into a new option.
            var stored = new RtcActivities(3, 7, "RtcSmart", null);
            stored.Acts.SetFromFormattedText(rtc.Acts.GetAsFormattedText());
            stored.LoadActivities();

            var act = Assert.Single(stored.Activities);
            Assert.Equal(("morning", 3600), (act.Description, act.Time));
            Assert.Equal(new[] { 12, 13 }, new[] { act.Commands[0].FxId, act.Commands[1].FxId });
            Assert.Equal(5, Assert.IsType<ActionInt>(act.Commands[1].Action).Action);
        }
    }
}
