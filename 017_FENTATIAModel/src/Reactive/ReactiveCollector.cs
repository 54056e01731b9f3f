/*
 * Bridges the shared event service to a set of registered reactive observers through a single
 * lazily created instance. The constructor subscribes to live data, configuration and
 * installation-change events and starts two background loops; the handlers push incoming events
 * into one of two buffer queues, and each loop takes events one at a time and hands each to every
 * registered observer in parallel, waiting for all of them before taking the next. Subscribing an
 * observer also subscribes, once per name, to any extra event names it asks for, and unsubscribing
 * releases those names when no remaining observer wants them. Observers can feed events back into
 * the generic queue through Emit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks.Dataflow;
using FENTATIA.Events;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using System.Threading.Tasks;

namespace FENTATIA.Model.Reactive
{
    public class ReactiveCollector : IReactiveService, IReactiveCollector, IReactiveEmitter
    {
        /// <summary>
        /// The live data and configuration names are matched as prefixes in the constructor, the
        /// installation-change name exactly.
        /// </summary>
        private const string _evtObsIdLiveData_EventName = "UWP.Model.Parameters.v2.Events.LiveData";
        private const string _evtObsIdConfigurations_EventName = "UWP.Model.Configurations.Events";
        private const string _evtObsIdInstallationChanged_EventName = "Model.Installation.Events.InstallationChanged";

        /// <summary>
        /// Holds generic events from the configuration, installation and custom subscriptions plus
        /// emitted events; NotifyEventsAsync drains it.
        /// </summary>
        private readonly BufferBlock<IEventModel> _eventModelQueue;
        /// <summary>
        /// Holds live data batches; NotifyLiveDataAsync drains it.
        /// </summary>
        private readonly BufferBlock<LiveDataOptionBaseEvent> _liveDataOptionBaseEventQueue;
        /// <summary>
        /// One event-service subscription id per custom event name, shared by every observer that
        /// asks for that name.
        /// </summary>
        private readonly Dictionary<string, int> _customEventsSubscriberId;

        private readonly int _evtObsIdLiveData;
        private readonly int _evtObsIdConfigurations;
        private readonly int _evtObsIdInstallationChanged;

        /// <summary>
        /// Registered observers, keyed by the id taken from _reactiveObserverCounter, which starts
        /// at 0.
        /// </summary>
        private readonly ConcurrentDictionary<int, ReactiveObserverInfo> _registerdReactiveObserver;
        private int _reactiveObserverCounter;


        private static readonly Lazy<ReactiveCollector> instance = new Lazy<ReactiveCollector>(() => new ReactiveCollector());
        public static ReactiveCollector Instance => instance.Value;

        private static OptionManager CurrentOptionManager => OptionManager.Instance;

        /// <summary>
        /// True while any registered observer reports that it is still handling an event.
        /// </summary>
        public bool IsObserverProcessingMessages => _registerdReactiveObserver.Values.Any(o => o.Observer.IsProcessingEvent);

        /// <summary>
        /// Updated by status events in OnEventLiveDataOption; its value at subscribe time is sent
        /// to each new observer.
        /// </summary>
        public bool IsLiveDataEnabled { get; set; }

        public class ReactiveObserverInfo
        {
            public int ObserverId { get; set; }
            public IReactiveObserver Observer { get; set; }
        }

        private static IEventService EvtService => FactoryEventService.GetEventService();

        private ReactiveCollector()
        {
          
            _eventModelQueue = new BufferBlock<IEventModel>();
            _liveDataOptionBaseEventQueue = new BufferBlock<LiveDataOptionBaseEvent>();

            _customEventsSubscriberId = new Dictionary<string, int>();
            _registerdReactiveObserver = new ConcurrentDictionary<int, ReactiveObserverInfo>();


            _evtObsIdLiveData = EvtService.Subscribe(OnEventLiveDataOption,
                _evtObsIdLiveData_EventName, BaseEventFilter.FilterRules.StartsWith);

            _evtObsIdConfigurations = EvtService.Subscribe(OnEventGeneric,
                _evtObsIdConfigurations_EventName, BaseEventFilter.FilterRules.StartsWith);

            _evtObsIdInstallationChanged = EvtService.Subscribe(OnEventGeneric,
                _evtObsIdInstallationChanged_EventName, BaseEventFilter.FilterRules.Match);


            // Each loop keeps waiting on its queue for as long as that queue is not completed.
            Task.Factory.StartNew(NotifyEventsAsync);
            Task.Factory.StartNew(NotifyLiveDataAsync);

            IsLiveDataEnabled = false;
        }

        #region IReactiveService

        public int Subscribe(IReactiveObserver obs)
        {
            // A new observer first gets the current live data status, 1 when enabled and 0 when
            // not, before it is registered.
            var o = new LiveDataOptionNotifyStatus((LiveDataOptionNotifyStatus.LiveDataStatus)(IsLiveDataEnabled ? 1 : 0));
            var lde = new LiveDataOptionBaseEvent(new List<ILiveDataOptionBase>() { o });
            obs.NotifyLiveData(lde);

            var observerInfo = new ReactiveObserverInfo() { Observer = obs, ObserverId = _reactiveObserverCounter++ };
            // If the id is already taken, the observer gets the id back but no custom
            // subscriptions and no emitter.
            if (!_registerdReactiveObserver.TryAdd(observerInfo.ObserverId, observerInfo))
                return observerInfo.ObserverId;

            //check for new events to subscribe
            foreach (string otherSupscribeEvtName in obs.GetOtherMessageNamesToSubscribe())
            {
                // A name that an earlier observer already asked for reuses the existing
                // subscription.
                if (_customEventsSubscriberId.ContainsKey(otherSupscribeEvtName))
                    continue;

                var inscriptionId = EvtService.Subscribe(OnEventGeneric,
                    otherSupscribeEvtName, BaseEventFilter.FilterRules.Match);

                _customEventsSubscriberId.Add(otherSupscribeEvtName, inscriptionId);
            }

            // Handing the observer this instance lets it call Emit.
            observerInfo.Observer.SetReactiveEmitter(this);

            return observerInfo.ObserverId;
        }

        public void UnSubscribe(int observerId)
        {
            if (!_registerdReactiveObserver.ContainsKey(observerId))
                return;

            ReactiveObserverInfo obsInfo;
            if (!_registerdReactiveObserver.TryRemove(observerId, out obsInfo))
                return;

            using (var it = obsInfo.Observer.GetOtherMessageNamesToSubscribe().GetEnumerator())
            {
                while (it.MoveNext())
                {
                    var item = it.Current;

                    // A name stays subscribed while any remaining observer still lists it.
                    if (_registerdReactiveObserver.Any(r => r.Value.Observer.GetOtherMessageNamesToSubscribe().Contains(item)))
                        continue;

                    //No more reactive Views using that custom module message.
                    EvtService.UnSubscribe(_customEventsSubscriberId[item]);
                    _customEventsSubscriberId.Remove(item);
                }
            }
        }

        public void Start()
        {
        }

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        public void Stop()
        {
            Pause();
        }

        #endregion

        #region EventHandling

        private void OnEventLiveDataOption(IEventArgs ea)
        {
            if (ea == null)
                return;

            // A status event updates IsLiveDataEnabled; a batch event is queued for the observers.
            if (ea.Event is LiveDataOptionNotifyStatus)
            {
                var lds = ea.Event as LiveDataOptionNotifyStatus;
                if (lds != null) IsLiveDataEnabled = lds.IsLiveDataEnabled;
            }

            if (ea.Event is LiveDataOptionBaseEvent)
                _liveDataOptionBaseEventQueue.SendAsync(ea.Event as LiveDataOptionBaseEvent);
        }

        private void OnEventGeneric(IEventArgs ea)
        {
            if (ea == null)
                return;

            OnEventGeneric(ea.Event);
        }

        private void OnEventGeneric(IEventModel evtModel)
        {
            if (evtModel == null)
                return;

            _eventModelQueue.SendAsync(evtModel);
        }


        private async Task NotifyEventsAsync()
        {
            // OutputAvailableAsync only waits for an item; the item is taken only when at least
            // one observer is registered, so events stay queued until then.
            while (await _eventModelQueue.OutputAvailableAsync())
            {
                if (_registerdReactiveObserver.Any())
                {
                    var evtModel = await _eventModelQueue.ReceiveAsync();

                    var tasks = new List<Task>();
                    // ToList takes a snapshot, so observers added or removed during delivery do
                    // not change this round.
                    foreach (var obs in _registerdReactiveObserver.Values.ToList())
                        tasks.Add(Task.Factory.StartNew(() => obs.Observer.NotifyOther(evtModel)));

                    try
                    {
                        // Waiting for all tasks keeps events in order, since the next one is not
                        // taken until every observer has handled this one; exceptions thrown by
                        // observers are dropped.
                        Task.WaitAll(tasks.ToArray());
                    }
                    catch (AggregateException)
                    {
                    }
                }
            }
        }

        private async Task NotifyLiveDataAsync()
        {
            while (await _liveDataOptionBaseEventQueue.OutputAvailableAsync())
            {
                if (_registerdReactiveObserver.Any())
                {
                    var liveDataBaseEvent = await _liveDataOptionBaseEventQueue.ReceiveAsync();

                    var tasks = new List<Task>();
                    foreach (var obs in _registerdReactiveObserver.Values.ToList())
                        tasks.Add(Task.Factory.StartNew(() => obs.Observer.NotifyLiveData(liveDataBaseEvent)));

                    try
                    {
                        Task.WaitAll(tasks.ToArray());
                    }
                    catch (AggregateException)
                    {
                    }

                    // Tells the option manager to hold back when more than two batches are still
                    // queued after this delivery, e.g. 3 waiting gives true and 2 gives false.
                    CurrentOptionManager.WaitBeforePublishNextEvent = _liveDataOptionBaseEventQueue.Count > 2;
                }
            }
        }


        #endregion

        /// <summary>
        /// Detaches from the event service, both the three fixed subscriptions and each custom one,
        /// and drops all observers.
        /// </summary>
        public void Dismiss()
        {
            EvtService.UnSubscribe(_evtObsIdLiveData);
            EvtService.UnSubscribe(_evtObsIdConfigurations);
            EvtService.UnSubscribe(_evtObsIdInstallationChanged);

            _registerdReactiveObserver.Clear();

            foreach (int evtId in _customEventsSubscriberId.Values)
                EvtService.UnSubscribe(evtId);
        }

        /// <summary>
        /// Emitted events enter the generic queue directly, so they reach the registered observers
        /// without passing through the event service.
        /// </summary>
        public void Emit(IReactiveEventModel evtToSendToReactiveViewOnly)
        {
             OnEventGeneric(evtToSendToReactiveViewOnly);
        }
    }
}
