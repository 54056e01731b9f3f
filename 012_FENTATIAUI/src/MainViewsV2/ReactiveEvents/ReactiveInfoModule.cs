/*
 * Reactive event payload that describes a module by id and name, together with its SinAsString
 * text. Its SystemName is a fixed string identifying this class.
 */
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.MainViewsV2.ReactiveEvents
{
    public class ReactiveInfoModule : IReactiveEventModel
    {
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public string SinAsString { get; set; }
        public string TargetObserverName { get; set; }
        public string SystemName { get { return "FENTATIA.UI.MainViewsV2.ReactiveEvents.ReactiveInfoModule"; } }
        public string SenderViewModelName { get; set; }
    }
}
