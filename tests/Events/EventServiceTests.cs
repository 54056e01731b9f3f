using System.Collections.Concurrent;
using System.Threading;
using FENTATIA.Events;
using Xunit;

namespace FENTATIA.Tests.Events {
  // The event service numbers its observers with a plain counter: subscribers of tests that run side by
  // side could draw the same number, so the tests that subscribe share one collection.
  [Collection("EventService")]
  public class EventServiceTests {
    private class TestEvent : BaseEventModel {
      public TestEvent(string name) : base(name) { }
    }

    [Fact]
    public void PublishedEventReachesOnlyTheMatchingSubscriber() {
      IEventService service = FactoryEventService.GetEventService();
      var matched = new ConcurrentQueue<string>();
      var refused = new ConcurrentQueue<string>();
      int matchingId = service.Subscribe(ea => matched.Enqueue(ea.Event.SystemName), "Tests.Events.Matching");
      int otherId = service.Subscribe(ea => refused.Enqueue(ea.Event.SystemName), "Tests.Events.Other");
      try {
        service.Publish(new TestEvent("Tests.Events.Matching"));
        SpinWait.SpinUntil(() => !matched.IsEmpty, 5000);
        Thread.Sleep(200);
        Assert.Equal(new[] { "Tests.Events.Matching" }, matched.ToArray());
        Assert.Empty(refused);
      } finally {
        service.UnSubscribe(matchingId);
        service.UnSubscribe(otherId);
      }
    }
  }
}
