/*
 * Keeps a set of named-pipe instances, each running on its own task, and waits until all of them
 * have finished. Run starts the first instance through the new-instance strategy and then
 * repeatedly waits on a snapshot of the running tasks. Instances added through AddNewInstance
 * while it waits are picked up on the next pass. The task list is guarded by a lock because
 * AddNewInstance can add to it while Run is replacing it.
 */
namespace Ixritor.Dispatcher.Library.NamedPipes
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Collections.Generic;
    
    using Ixritor.Dispatcher.Library.Disposing;
    using Ixritor.Dispatcher.Library.Endpoints;
    using Ixritor.Dispatcher.Library.Endpoints.Strategies;
    using Ixritor.Dispatcher.Library.NamedPipes.Interfaces;
    using Ixritor.Dispatcher.Library.NamedPipes.Strategies.NewInstance;

    internal abstract class NamedPipeAbstractPool : DisposableObject, INamedPipePool
    {
        public string PoolName { get; set; } = "NamedPipePool";
      
        private readonly List<INamedPipeInstance> _pipeInstances = new List<INamedPipeInstance>();
        /// <summary>
        /// Holds the tasks still to be awaited; Run replaces this list with a pruned copy after
        /// every wait.
        /// </summary>
        private IList<Task<EndpointState>> _runningTasks = new List<Task<EndpointState>>();
        private readonly object _tasksLock = new object();

        public NamedPipeAbstractPool(
            INewInstanceStrategy newInstanceStrategy = null,
            IIncomingDataStrategy incomingDataStrategy = null, 
            IStateChangeStrategy stateChangeStrategy = null) {
            this.NewInstanceStrategy = newInstanceStrategy;
            this.IncomingDataStrategy = incomingDataStrategy;
            this.StateChangeStrategy = stateChangeStrategy;
        }

        protected INewInstanceStrategy NewInstanceStrategy { get; set; }
        protected IIncomingDataStrategy IncomingDataStrategy { get; set; }
        protected IStateChangeStrategy StateChangeStrategy { get; set; }

        public CancellationToken CancelToken {get; private set;}
        

        public async Task Run(CancellationToken cancelToken) {
            // Must be set before AddNewInstance, since each new instance runs with this token.
            this.CancelToken = cancelToken;
            this.AddNewInstance();

            while (true) {
                Task<EndpointState>[] pending;
                lock (this._tasksLock) {
                    // The loop ends only when no unfinished task remains, so Run completes after
                    // every instance has ended, including instances added later.
                    if (this._runningTasks.Count == 0) break;
                    pending = this._runningTasks.ToArray();
                }
                Console.WriteLine($"{this.PoolName}: Waiting on {pending.Length} open pipe tasks");
                await Task.WhenAll(pending);
                lock (this._tasksLock) {
                    // Example: with tasks A and B awaited and task C added in the meantime, A and
                    // B are dropped and the next pass waits on C alone.
                    this._runningTasks = this._runningTasks.Where(t => !t.IsCompleted).ToList();
                }
            }
        }
        public IDispatcherRawEndpoint AddNewInstance() {
            // Requires a NewInstanceStrategy; the base constructor accepts null, and subclasses
            // set one.
            var newPipeInstance = this.NewInstanceStrategy.CreateNewInstance();
            this._pipeInstances.Add(newPipeInstance);

            // If the token is already cancelled, Task.Run cancels the task without ever starting
            // the instance's Run.
            var newPipeTask = Task.Run(() => newPipeInstance.Run(this.CancelToken), this.CancelToken);
            lock (this._tasksLock) {
                this._runningTasks.Add(newPipeTask);
            }
            Console.WriteLine($"{this.PoolName}.AddNewInstance() -> {this._pipeInstances.Count} instances running");
            return newPipeInstance;
        }

        public void RemoveInstance(IDispatcherRawEndpoint instance) {
            // Endpoints that are not named-pipe instances are ignored. A removed instance's task
            // stays in the task list until it completes.
            if (instance is INamedPipeInstance namedInstance) {
                this._pipeInstances.Remove(namedInstance);
                namedInstance.Dispose();
                Console.WriteLine($"{this.PoolName}.RemoveInstance() -> {this._pipeInstances.Count} instances remaining");
            }
        }

        protected override void DisposeManagedComponents()
        {
            
        }
    }
}
