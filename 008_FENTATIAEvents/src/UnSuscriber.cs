/*
 * Removes an observer from the observable's shared dictionary and completes it. Dispose removes
 * its own observer, while Dispose(int) removes whichever observer has that id. TryRemove succeeds
 * once, so completion happens at most once.
 */
using System;
using System.Collections.Concurrent;

namespace FENTATIA.Events {
  internal class UnSuscriber<TObserver, TEventArgs>: IDisposable where TObserver: IEventObserver<IEventArgs> where TEventArgs: IEventArgs {
    private readonly ConcurrentDictionary<int, TObserver> _observers;
    private readonly TObserver _observer;
    public UnSuscriber(ConcurrentDictionary<int, TObserver> observers, TObserver observer) {
      _observers = observers;
      _observer = observer;
    }
    public void Dispose() {
      if(_observers.TryRemove(this._observer.ObserverId, out TObserver obs)) {
        obs.OnCompleted();
      }
    }

    public void Dispose(int id) {
      if (_observers.TryRemove(id, out TObserver obs)) {
        obs.OnCompleted();
      }
    }
  }
}
