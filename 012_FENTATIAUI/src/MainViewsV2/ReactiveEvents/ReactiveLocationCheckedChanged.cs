/*
 * Reactive event reporting that a location's checked state changed. It carries the new IsChecked
 * value and the source location id.
 */
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.MainViewsV2.ReactiveEvents
{
    public class ReactiveLocationCheckedChanged : IReactiveEventModel
    {

        /// <summary>
        /// The single id passed in becomes SourceLocationId, which cannot be changed afterwards.
        /// </summary>
        public ReactiveLocationCheckedChanged(int ids) { SourceLocationId = ids; }

        public string SenderViewModelName { get; set; }
        public string TargetObserverName { get; set; }
        public string SystemName { get { return "FENTATIA.UI.MainViewsV2.ReactiveEvents.ReactiveLocationCheckedChanged"; } }

        public bool IsChecked { get; set; }
        public int SourceLocationId { get; private set; }
    }
}
