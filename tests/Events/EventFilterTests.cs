/*
 * Checks each BaseEventFilter rule against one event name: All accepts any name, Match needs the
 * whole name, StartsWith and EndsWith test either end, and Contains looks for a substring.
 * Comparisons are case-sensitive, as the lower-case "model" case shows.
 */
using FENTATIA.Events;
using Xunit;

namespace FENTATIA.Tests.Events {
  public class EventFilterTests {
    /// <summary>
    /// A minimal concrete event, since only the name given to the base constructor matters here.
    /// </summary>
    private class TestEvent : BaseEventModel {
      public TestEvent(string name) : base(name) { }
    }

    [Theory]
    [InlineData(BaseEventFilter.FilterRules.All, "Other.Name", "UWP.Model.Saved", true)]
    [InlineData(BaseEventFilter.FilterRules.Match, "UWP.Model.Saved", "UWP.Model.Saved", true)]
    [InlineData(BaseEventFilter.FilterRules.Match, "UWP.Model", "UWP.Model.Saved", false)]
    [InlineData(BaseEventFilter.FilterRules.StartsWith, "UWP.Model", "UWP.Model.Saved", true)]
    [InlineData(BaseEventFilter.FilterRules.StartsWith, "Saved", "UWP.Model.Saved", false)]
    [InlineData(BaseEventFilter.FilterRules.EndsWith, ".Saved", "UWP.Model.Saved", true)]
    [InlineData(BaseEventFilter.FilterRules.EndsWith, "UWP.Model", "UWP.Model.Saved", false)]
    [InlineData(BaseEventFilter.FilterRules.Contains, ".Model.", "UWP.Model.Saved", true)]
    [InlineData(BaseEventFilter.FilterRules.Contains, "model", "UWP.Model.Saved", false)]
    public void FilterRuleMatchesOrRefusesTheEventName(BaseEventFilter.FilterRules rule, string filterName, string eventName, bool expected) {
      var filter = new BaseEventFilter(filterName, rule);

      Assert.Equal(expected, filter.Apply(new BaseEventArgs(new TestEvent(eventName))));
    }
  }
}
