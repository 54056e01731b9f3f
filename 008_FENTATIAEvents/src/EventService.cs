/*
 * Process-wide publish/subscribe hub: one lazily created instance wraps a single observable and
 * turns each subscription into a filtered observer. It keeps the returned unsubscribers so that an
 * observer can later be removed by the id Subscribe hands back. Publishing goes straight to the
 * observable.
 */
using System.Collections.Generic;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks.Dataflow;

namespace FENTATIA.Events {
  public interface IEventService {
    void Publish(IEventModel message);
    int Subscribe(Action<IEventArgs> handler, string evtFilterSysName, BaseEventFilter.FilterRules rule = BaseEventFilter.FilterRules.Match);
    int Subscribe(Action<IEventArgs> handler, IEventFilter filter);
    void UnSubscribe();
    void UnSubscribe(int id);
  }

  public static class FactoryEventService {
    public static IEventService GetEventService() {
      return EventService.Instance;
    }
  }

  internal class EventService : IEventService {
    /// <summary>
    /// Lazy&lt;T&gt; in its default mode creates the instance once, even when several threads ask
    /// for it at the same time.
    /// </summary>
    private static Lazy<EventService> instance = new Lazy<EventService>(() => { return new EventService(); });
    public static EventService Instance {
      get { return instance.Value; }
    }

    private readonly IEventObservable<EventObserver<IEventArgs>, IEventModel, IEventArgs> _eventObservable;
    /// <summary>
    /// There is one entry per Subscribe call, and the lock around each use keeps adding and
    /// iterating apart.
    /// </summary>
    private readonly IList<UnSuscriber<EventObserver<IEventArgs>, IEventArgs>> _disposables;
    private EventService() {
      _eventObservable = new EventObservable<EventObserver<IEventArgs>, IEventModel, IEventArgs>();
      _disposables = new List<UnSuscriber<EventObserver<IEventArgs>, IEventArgs>>();
    }

    public void Publish(IEventModel eventModel) {
      _eventObservable.Publish(eventModel);
    }
    public int Subscribe(Action<IEventArgs> handler, IEventFilter filter) {
      EventObserver <IEventArgs> evtObserver = new EventObserver<IEventArgs>(handler, filter);
      // The observable returns an UnSuscriber here, so the cast below holds.
      IDisposable unSuscriber = _eventObservable.Subscribe(evtObserver);
      lock (_disposables) _disposables.Add((UnSuscriber<EventObserver<IEventArgs>, IEventArgs>)unSuscriber);
      return evtObserver.ObserverId;
    }
    public int Subscribe(Action<IEventArgs> handler, string evtFilterSysName, BaseEventFilter.FilterRules rule) {
      BaseEventFilter beFilter = new BaseEventFilter(evtFilterSysName, rule);
      EventObserver<IEventArgs> evtObserver = new EventObserver<IEventArgs>(handler, beFilter);
      IDisposable unSuscriber = _eventObservable.Subscribe(evtObserver);
      lock (_disposables) _disposables.Add((UnSuscriber<EventObserver<IEventArgs>, IEventArgs>)unSuscriber);
      return evtObserver.ObserverId;
    }
    public void UnSubscribe() {
    }
    /// <summary>
    /// All unsubscribers share the observable's dictionary, so any of them can remove the id.
    /// TryRemove lets only the first call succeed, so the observer is completed once and an unknown
    /// id does nothing.
    /// </summary>
    public void UnSubscribe(int id) {
      lock (_disposables)
      foreach (var d in _disposables) {
        d.Dispose(id);
      }
    }
  }
}
