/*
 * Base for pools that run named pipe instances as separate tasks and wait in Run until every one
 * of those tasks has finished. New instances come from NewInstanceStrategy and run with the pool's
 * cancel token. Run stores that token and then adds the first instance, so an instance added
 * before Run gets a default token. The strategy properties are set either through the constructor
 * or by subclasses after calling base(). Instances may add more instances while Run is waiting,
 * and Run picks those up on its next pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dispatcher.Library.Common;
using Dispatcher.Library.Disposing;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.NamedPipes.Interfaces;
using Dispatcher.Library.NamedPipes.Strategies.NewInstance;

namespace Dispatcher.Library.NamedPipes {
  internal abstract class NamedPipeAbstractPool : DisposableObject, INamedPipePool {
    private readonly IList<INamedPipeInstance> _pipeInstances = new List<INamedPipeInstance>();

    public NamedPipeAbstractPool(
        INewInstanceStrategy newInstanceStrategy = null,
        Endpoints.Strategies.IIncomingDataStrategy incomingDataStrategy = null,
        Endpoints.Strategies.IStateChangeStrategy stateChangeStrategy = null)
    {
      NewInstanceStrategy = newInstanceStrategy;
      IncomingDataStrategy = incomingDataStrategy;
      StateChangeStrategy = stateChangeStrategy;
    }

    protected INewInstanceStrategy NewInstanceStrategy { get; set; }

    protected Endpoints.Strategies.IIncomingDataStrategy IncomingDataStrategy { get; set; }

    protected Endpoints.Strategies.IStateChangeStrategy StateChangeStrategy { get; set; }

    public string PoolName { get; set; } = "NamedPipePool";
    public CancellationToken CancelToken { get; private set; }

    /// <summary>
    /// Tasks that Run still awaits. The list is replaced under _tasksLock on each pass.
    /// </summary>
    private IList<Task<EndpointState>> _runningTasks = new List<Task<EndpointState>>();
    private readonly object _tasksLock = new object();

    public async Task Run(CancellationToken cancelToken) {
      CancelToken = cancelToken;
      
      AddNewInstance();

      while (true) {
        Task<EndpointState>[] pending;
        lock (_tasksLock) {
          // The loop ends only when pruning has left no task. Since Run adds one instance first,
          // there is always at least one pass.
          if (_runningTasks.Count == 0) break;
          pending = _runningTasks.ToArray();
        }
        Console.WriteLine($"{this.PoolName}: Waiting on {pending.Length} open pipe tasks");
        // WhenAll only covers the tasks in the list at the time of the call. A task added
        // meanwhile is kept by the filter below and awaited on the next pass. An instance that ends
        // cancelled or faulted (one started as the pool stops) has told its state already; the
        // others are still waited for.
        try { await Task.WhenAll(pending); } catch (Exception) { }
        // The tasks kept here are the unfinished ones, which are those added while WhenAll was
        // waiting.
        lock (_tasksLock) _runningTasks = _runningTasks.Where(t => !t.IsCompleted).ToList();
      }
    }


    public IDispatcherRawEndpoint AddNewInstance() {
        INamedPipeInstance newPipeInstance = NewInstanceStrategy.CreateNewInstance();
        _pipeInstances.Add(newPipeInstance);

        // Because the token is also given to Task.Run, an already cancelled token ends the task as
        // cancelled without calling the instance's Run.
        Task<EndpointState> m = Task.Run(() => newPipeInstance.Run(this.CancelToken), this.CancelToken);
        lock (_tasksLock) this._runningTasks.Add(m);
        Console.WriteLine($"{this.PoolName}.AddNewInstance() -> {_pipeInstances.Count} instances running");
        return newPipeInstance;
    }

    public void RemoveInstance(IDispatcherRawEndpoint instance) {
        // Endpoints that are not pipe instances are ignored. A removed instance's task stays in
        // _runningTasks until it completes.
        if (instance is INamedPipeInstance pipeInstance) {
            _pipeInstances.Remove(pipeInstance);
            pipeInstance.Dispose();
            Console.WriteLine($"{this.PoolName}.RemoveInstance() -> {_pipeInstances.Count} instances remaining");
        }
    }

    /// <summary>
    /// This class disposes nothing itself; instances are disposed only through RemoveInstance.
    /// </summary>
    protected override void DisposeManagedComponents() { }
  }
}
