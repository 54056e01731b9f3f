/*
 * Observer and observable behind the event service. Publish visits registered observers in
 * parallel and builds event arguments for each from the first factory that returns some, or from
 * the default. It passes them on only if that observer's filter accepts them. Accepted arguments
 * are posted to the observer's ActionBlock, so its handler runs asynchronously rather than on the
 * publishing thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;


namespace FENTATIA.Events {
  // Use System.IObserver<out T>
  internal interface IEventObserver<TEventArgs> : IObserver<TEventArgs> where TEventArgs : IEventArgs {
    int ObserverId { get; }
    IEventFilter Filter { get; }
  }

  internal interface IEventObservable<TObserver, TEventModel, TEventArgs>
    : IObservable<TEventArgs>
    where TObserver : IEventObserver<IEventArgs>
    where TEventModel: IEventModel
    where TEventArgs: IEventArgs {
    void Publish(TEventModel message);
  }

  // Use DataFlow.ActionBlock
  internal class EventObserver<TEventArgs> : IEventObserver<TEventArgs> where TEventArgs : IEventArgs {
    /// <summary>
    /// An ActionBlock with default options runs the handler for one item at a time, in posting
    /// order.
    /// </summary>
    ActionBlock<TEventArgs> _handler { get; set; }
    /// <summary>
    /// Shared counter across all observers of one closed generic type; the increment is
    /// interlocked.
    /// </summary>
    private static int _observerId = 1;
    public int ObserverId { get; }
    public IEventFilter Filter { get; }
    public EventObserver(Action<TEventArgs> handler, IEventFilter filter) {
      _handler = new ActionBlock<TEventArgs>(handler);
      Filter = filter;
      // Increment returns the new value, so subtracting one gives the value before it: the first
      // observer gets 1, and the counter then holds 2.
      ObserverId = System.Threading.Interlocked.Increment(ref _observerId) - 1;
    }
    public void OnCompleted() {
      // Completion lets items already posted finish; later posts are declined.
      _handler.Complete();
    }
    public void OnError(Exception error) {
    }
    public void OnNext(TEventArgs eventArgs) {
      _handler.Post(eventArgs);
    }
  }

  internal class EventObservable<TObserver, TEventModel, TEventArgs>
    : IEventObservable<TObserver, TEventModel, TEventArgs>
    where TObserver : IEventObserver<IEventArgs>
    where TEventModel: IEventModel
    where TEventArgs: IEventArgs {
    private readonly ConcurrentDictionary<int, TObserver> _observers;
    private readonly IFactoryEventArgs _eaFactoryDefault;
    private readonly IList<IFactoryEventArgs> _eaFactories;
    public EventObservable() {
      _observers = new ConcurrentDictionary<int, TObserver>();
      _eaFactoryDefault = new DefaultFactoryEventArgs();
      _eaFactories = new List<IFactoryEventArgs>();
    }
    public IDisposable Subscribe(IObserver<TEventArgs> observer) {
      TObserver evtObserver = (TObserver)observer; // System.InvalidCastException
      // An id already present is left as it is; TryAdd just returns false.
      _observers.TryAdd(evtObserver.ObserverId, evtObserver);
      return new UnSuscriber<TObserver, TEventArgs>(_observers, evtObserver);
    }

    public void Publish(TEventModel eventModel) {
      // Enumerating a ConcurrentDictionary is not a snapshot, so observers added or removed during
      // a publish may or may not get that event.
      Parallel.ForEach(_observers, (obs) => {
        IEventArgs evtArgs = GetEventArgsFromRegisteredFactories(eventModel, obs.Value.Filter.SystemName);
        if (obs.Value.Filter.Apply(evtArgs)) {
          obs.Value.OnNext(evtArgs);
        }
      });
    }

    private IEventArgs GetEventArgsFromRegisteredFactories(IEventModel evtModel, string filterSystemName) {
      IEventArgs ea = null;
      // Factories are tried in list order, and the first non-null result wins.
      foreach(IFactoryEventArgs factory in _eaFactories) {
        ea = factory.GetEventArgs(evtModel, filterSystemName);
        if (ea != null) {
          break;
        }
      }
      if (ea == null) {
        ea = _eaFactoryDefault.GetEventArgs(evtModel, filterSystemName);
      }
      return ea;
    }

    public bool AddEventArgsFactory(IFactoryEventArgs evtArgsFactory) {
      bool found = false;
      // A factory with the same SystemName is replaced, and the new one goes to the end of the
      // list; the method returns true only when one was replaced.
      if(_eaFactories.Any(eaf => { return eaf.SystemName == evtArgsFactory.SystemName; })) {
        IFactoryEventArgs eaf = _eaFactories.SingleOrDefault(ef => { return ef.SystemName == evtArgsFactory.SystemName; });
        _eaFactories.Remove(eaf);
        found = true;
      }
      _eaFactories.Add(evtArgsFactory);
      return found;
    }

    /// <summary>
    /// An unknown name finds null, and removing null from the list changes nothing.
    /// </summary>
    public void RevmoveEventArgsFactory(string eaFactorySystemName) {
      IFactoryEventArgs eaf = _eaFactories.SingleOrDefault(ef => { return ef.SystemName == eaFactorySystemName; });
      _eaFactories.Remove(eaf);
    }
  }
}
