/*
 * Runs callbacks on countdowns measured in seconds, all driven by one process-wide timer that
 * ticks once per second. Tasks live in a shared dictionary keyed by id. On each tick the scheduler
 * takes a snapshot, counts running tasks down, and collects those that reach zero to invoke and
 * those that are killed or out of repetitions to remove. It then runs the callbacks in parallel
 * and removes the finished tasks. Callers add a task once, get its id back, and use that id to
 * pause, resume, kill or restart its countdown.
 */
namespace FENTATIA
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    public class Scheduler : IDisposable
    {
        public enum SchedulerTaskStatus
        {
            Running = 0,
            Paused = 1,
            Killing = 2
        }

        public enum SchedulerTaskRepetitions
        {
            Fixed = 0,
            Unlimited = 1
        }

        /// <summary>
        /// One scheduled callback with its countdown state; OnTimerTick changes RemainingSeconds,
        /// Status and TaskRepetitionTimes on every tick.
        /// </summary>
        public class SchedulerTask
        {
            public SchedulerTask(string name, int id, int delay, int repeatTimes, ElapsedSchedulerTask elapsedHandler,
                SchedulerTaskStatus status,
                SchedulerTaskRepetitions repetitionMode = SchedulerTaskRepetitions.Unlimited)
            {
                Id = id;
                // The assignment goes through the clamping setter, so a negative delay leaves
                // RemainingSeconds at 0 while DelaySeconds keeps the negative value.
                RemainingSeconds = DelaySeconds = delay;
                TaskRepetition = repetitionMode;
                OnElapsedSchedulerTask = elapsedHandler;
                Name = name;
                Status = status;
                TaskRepetitionTimes = repeatTimes;
                
            }

            public int Id { get; private set; }

            public SchedulerTaskStatus Status { get; set; }

            public SchedulerTaskRepetitions TaskRepetition { get; private set; }

            public int TaskRepetitionTimes { get; set; }

            public ElapsedSchedulerTask OnElapsedSchedulerTask { get; private set; }
            
            public int DelaySeconds { get; private set; }

            private int _remainingSeconds;

            public int RemainingSeconds
            {
                get
                {
                    return _remainingSeconds;
                }
                set
                {
                    // Clamping at 0 makes a task with delay 0 fire on every tick: 0 minus 1 is
                    // stored as 0, which then equals 0.
                    _remainingSeconds = value >= 0 ? value : 0;
                }
            }

            public string Name { get; }
        }

        #region Instance
        /// <summary>
        /// Created once in the static constructor, whose constructor call also starts the timer, so
        /// the first access to the class starts the ticking.
        /// </summary>
        private static readonly Scheduler Instance;

        static Scheduler()
        {
            if (Instance == null)
                Instance = new Scheduler();
        }
        #endregion

        private const int _timerDueTime = 1000;
        private const int _timerPeriod = 1000;
        private readonly Timer _mainTimer;
        private readonly ConcurrentDictionary<int, SchedulerTask> _tokenDictionary = new ConcurrentDictionary<int, SchedulerTask>();
        /// <summary>
        /// Ids start at 1, so the 0 that AddScheduledTask returns on a failed add never matches a
        /// real id.
        /// </summary>
        int _currentMaxTaskId = 1;

        private Scheduler()
        {
            
            _mainTimer = new Timer(OnTimerTick, null, _timerDueTime, _timerPeriod);
        }

        public static Scheduler GetInstance()
        {
            return Instance;
        }        

        /// <summary>
        /// With Fixed repetitions the callback runs repTimes times, and the task is removed at the
        /// next expiry after that. A repTimes of 0 removes the task at its first expiry without
        /// running it.
        /// </summary>
        public int AddScheduledTask(string name, int delaySeconds, ElapsedSchedulerTask methodToInvoke, SchedulerTaskStatus status = SchedulerTaskStatus.Running, SchedulerTaskRepetitions repetitions = SchedulerTaskRepetitions.Unlimited, int repTimes = 1)        
        {
            var newTask = new SchedulerTask(name, _currentMaxTaskId++, delaySeconds, repTimes, methodToInvoke, status, repetitions);

            if(!_tokenDictionary.TryAdd(newTask.Id, newTask))
            {
                return 0;
            }

            return newTask.Id;            
        }

        /// <summary>
        /// Paused freezes the countdown where it is, Running resumes it, and Killing removes the
        /// task on the next tick; unknown ids are ignored.
        /// </summary>
        public void SetTaskStatus(int taskId, SchedulerTaskStatus status)
        {
            lock (_tokenDictionary)
            {
                if (_tokenDictionary.ContainsKey(taskId))
                {
                    _tokenDictionary[taskId].Status = status;
                }
            }
        }

        /// <summary>
        /// Restarts the countdown from the full delay without changing the status; unknown ids are
        /// ignored.
        /// </summary>
        public void ResetTaskRemaining(int taskId)
        {
            lock (_tokenDictionary)
            {
                if (_tokenDictionary.ContainsKey(taskId))
                {
                    _tokenDictionary[taskId].RemainingSeconds = _tokenDictionary[taskId].DelaySeconds;
                }
            }
        }
        
        private void OnTimerTick(object state)
        {
            var tasksToInvoke = new List<SchedulerTask>();
            var tasksToDelete = new List<SchedulerTask>();
            List<SchedulerTask> tasks = null;

            lock (_tokenDictionary)
            {
                // The copy is taken under the lock, so the loop below does not walk a dictionary
                // that other calls may be changing.
                tasks = _tokenDictionary.Values.ToList();
            }

            foreach (var tsk in tasks)
            {
                switch(tsk.Status)
                {
                    case SchedulerTaskStatus.Running:

                        tsk.RemainingSeconds--;

                        // For example, a task with delay 3 fires on the third tick after it is
                        // added, and its countdown then restarts at 3.
                        if (tsk.RemainingSeconds == 0)
                        {
                            tsk.RemainingSeconds = tsk.DelaySeconds;

                            if (tsk.TaskRepetition == SchedulerTaskRepetitions.Fixed)
                            {                                
                                // Fixed with 2 repetitions: the first expiry takes the count from
                                // 2 to 1 and runs, the second from 1 to 0 and runs, and the third
                                // kills the task without running it.
                                if (tsk.TaskRepetitionTimes == 0)
                                {
                                    tsk.Status = SchedulerTaskStatus.Killing;
                                    tasksToDelete.Add(tsk);                                    
                                }
                                else
                                {
                                    tsk.TaskRepetitionTimes--;
                                }
                            }

                            // A task marked Killing just above fails this test, so it is not
                            // invoked.
                            if (tsk.Status == SchedulerTaskStatus.Running)
                            {
                                tasksToInvoke.Add(tsk);
                            }
                        }
                        break;

                    case SchedulerTaskStatus.Killing:
                        tasksToDelete.Add(tsk);
                        break;

                    default:
                        break;
                }
            }

            var exceptions = new ConcurrentQueue<Exception>();

            // Callbacks run in parallel on PLINQ workers. Catching per callback keeps one failure
            // from stopping the other callbacks or the removals that follow.
            tasksToInvoke.ToList().AsParallel().ForAll(tsk => {
                try {
                    tsk.OnElapsedSchedulerTask.Invoke();
                } catch (Exception ex) {
                    exceptions.Enqueue(ex);
                }
            });

            // All failures from this tick are traced together as one AggregateException.
            if (exceptions.Count > 0) System.Diagnostics.Trace.TraceError(new AggregateException(exceptions).ToString());

            tasksToDelete.ToList().AsParallel().ForAll(tsk => {
                _tokenDictionary.TryRemove(tsk.Id, out var tmp);
            });

            tasksToInvoke.Clear();
            tasksToDelete.Clear();
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Stops the timer. Because the single shared instance owns it, no task fires afterwards,
        /// although tasks can still be added.
        /// </summary>
        protected virtual void Dispose(bool isBoo)
        {
            _mainTimer.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
