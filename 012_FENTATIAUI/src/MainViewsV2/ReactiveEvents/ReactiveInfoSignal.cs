/*
 * Reactive event payload that describes a signal by id, owner id and name. It also records the
 * sender and target observer names used for routing.
 */
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.MainViewsV2.ReactiveEvents
{
    public class ReactiveInfoSignal : IReactiveEventModel
    {
        public string TargetObserverName { get; set; }
        public string SystemName { get { return "FENTATIA.UI.MainViewsV2.ReactiveEvents.ReactiveInfoSignal"; } }

        public int SignalId { get; set; }
        public int OwnerId { get; set; }
        public string SignalName { get; set; }
        public string SenderViewModelName { get; set; }
    }
}
