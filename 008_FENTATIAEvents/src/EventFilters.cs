using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks.Dataflow;

namespace FENTATIA.Events {
  public interface IEventFilter {
    bool Apply(IEventArgs ea);
    string SystemName { get; }
  }

  public class BaseEventFilter : IEventFilter {
    public enum FilterRules {
      All,
      Match,
      StartsWith,
      EndsWith,
      Contains,
      // Events are delivered as they are published, once each and never queued twice, on the
      // publisher's thread, and the handlers check the content themselves: these match like Match.
      OnlyOneTimeInQueue,
      Once,
      // The names the main panel's details subscribe with: delivery
      // is synchronous on the publisher's thread, so these match like Match too.
      SameThread,
      Server,
      // Each subscription is its own subscriber's (the DALI-2 gateway status panel's): matches like Match.
      ThisInstanceOnly,
      NoFilter,
      Ignore,
      UIThread,
      ByContent
    };
    /// <summary>
    /// Name every BaseEventFilter reports, passed to factories to choose args.
    /// </summary>
    public const string FilterSystemName = "Filters.Events.EventName";
    public BaseEventFilter() {
      SystemName = FilterSystemName;
    }
    public BaseEventFilter(string evtToFilterSysName, FilterRules rule = FilterRules.Match) : this() {
      FilterRule = rule;
      FilterEventSystemName = evtToFilterSysName;
    }
    public string SystemName { get; protected set; }
    public FilterRules FilterRule { get; set; }
    public string FilterEventSystemName { get; set; }

    /// <summary>
    /// The string rules are ordinal and case-sensitive and throw if FilterEventSystemName or the
    /// event name is null; Match tolerates nulls.
    /// </summary>
    public virtual bool Apply(IEventArgs ea) {
      bool apply = false;
      switch (FilterRule) {
        // All accepts every event regardless of FilterEventSystemName.
        case FilterRules.All: apply = true; break;
        case FilterRules.Match:
        case FilterRules.OnlyOneTimeInQueue:
        case FilterRules.Once:
        case FilterRules.SameThread:
        case FilterRules.Server: apply = FilterEventSystemName == ea.Event.SystemName; break;
        case FilterRules.ThisInstanceOnly: apply = FilterEventSystemName == ea.Event.SystemName; break;
        case FilterRules.NoFilter:
        case FilterRules.Ignore:
        case FilterRules.UIThread:
        case FilterRules.ByContent: apply = FilterEventSystemName == ea.Event.SystemName; break;
        case FilterRules.StartsWith: apply = ea.Event.SystemName.StartsWith(FilterEventSystemName); break;
        case FilterRules.EndsWith: apply = ea.Event.SystemName.EndsWith(FilterEventSystemName); break;
        case FilterRules.Contains: apply = ea.Event.SystemName.Contains(FilterEventSystemName); break;
      }
      return apply;
    }
  }
}
