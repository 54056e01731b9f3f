/*
 * Checks the reactive collector's delivery with two stub observers, one that throws from
 * NotifyOther and one that only records. The failing observer is subscribed, sent an event and
 * removed. A recording observer must then still receive a later event, which shows that delivery
 * goes on after an observer's exception. Each observer sets a signal when it is called, and the
 * test waits on that signal for up to five seconds instead of assuming delivery has finished when
 * Emit returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.Reactive;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The reactive collector hands every event to the registered observers; an observer that
    /// fails on one event must not stop the delivery of later events to the others.
    /// </summary>
    [Collection("EventService")]
    public class ReactiveCollectorTests
    {
        /// <summary>
        /// A minimal event with a fixed system name and no target observer or sender view model.
        /// </summary>
        private sealed class ViewEvent : IReactiveEventModel
        {
            public string SystemName => "Tests.Reactive.ViewEvent";
            public string TargetObserverName => null;
            public string SenderViewModelName => null;
        }

        private sealed class Observer : IReactiveObserver
        {
            private readonly bool _fails;
            /// <summary>
            /// Set before any throw, so the test sees the failing observer was reached.
            /// </summary>
            public readonly ManualResetEventSlim Got = new ManualResetEventSlim();
            public Observer(bool fails) => _fails = fails;
            public string ObserverName => _fails ? "Failing" : "Recording";
            public bool IsProcessingEvent => false;
            public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent) { }
            public IList<string> GetOtherMessageNamesToSubscribe() => new List<string>();
            public void SetReactiveEmitter(IReactiveEmitter emitter) { }

            public void NotifyOther(IEventModel eventModel)
            {
                Got.Set();
                if (_fails)
                    throw new InvalidOperationException("view failed");
            }
        }

        [Fact]
        public void AnObserverThatFailsDoesNotStopLaterEvents()
        {
            var collector = ReactiveCollector.Instance;
            var failing = new Observer(true);
            int failingId = collector.Subscribe(failing);
            collector.Emit(new ViewEvent());
            Assert.True(failing.Got.Wait(TimeSpan.FromSeconds(5)));
            // Removing the failing observer keeps it out of the second delivery, so the second
            // part only asks whether delivery still works.
            collector.UnSubscribe(failingId);

            var recording = new Observer(false);
            int recordingId = collector.Subscribe(recording);
            try
            {
                collector.Emit(new ViewEvent());
                Assert.True(recording.Got.Wait(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                collector.UnSubscribe(recordingId);
            }
        }
    }
}
