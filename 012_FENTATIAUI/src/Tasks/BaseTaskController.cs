/*
 * Base controller that drives a BaseTask and relays its progress to registered views. Views are
 * stored by ViewName: Setup records the task and the first view, and AddView or RemoveView change
 * the set later. ShowDialog initialises once, subscribing to the task's state changes and sending
 * a Setup command to the views, then starts the task. StopTask unsubscribes, stops the task and
 * tells every view to dispose, while derived classes turn state changes into view updates.
 */
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;

    using FENTATIA.Localization;
    using FENTATIA.Localization.Interfaces;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Tasks;
    using FENTATIA.Model.Interfaces;

    public abstract class BaseTaskController : IResettable
    {
        public BaseTaskController()
        {
            this._currentViews = new Dictionary<string, ITaskView>();
        }

        /// <summary>
        /// Fetches the shared Installation on each access instead of caching it.
        /// </summary>
        protected Installation Installation
        { get => Installation.GetInstance(); }

        protected IDictionary<string, ITaskView> _currentViews;

        protected BaseTask _task;

        protected bool _initialized;

        /// <summary>
        /// The task is replaced on every call. Registering the same ViewName twice keeps the first
        /// view, and SetController is called only for a newly added view.
        /// </summary>
        public virtual void Setup(BaseTask tBase, ITaskView aView)
        {
            this._task = tBase;

            if (!this._currentViews.ContainsKey(aView.ViewName))
            {
                this._currentViews.Add(aView.ViewName, aView);
                aView.SetController(this);
            }
        }
        
        public void AddView(ITaskView additionalView)
        {
            if (!this._currentViews.ContainsKey(additionalView.ViewName))
            {
                this._currentViews.Add(additionalView.ViewName, additionalView);
                additionalView.SetController(this);
            }
        }

        public void RemoveView(ITaskView taskView)
        {
            if (this._currentViews.ContainsKey(taskView.ViewName))
            {
                _currentViews.Remove(taskView.ViewName);
            }
        }

        public ITaskView GetView(string viewName)
        {
            if (this._currentViews.ContainsKey(viewName))
            {
                return this._currentViews[viewName];
            }

            return null;
        }

        /// <summary>
        /// Subscribing before _task.Init means any state change raised during Init already reaches
        /// OnStateChanged. The Setup command targets Default_List_View and carries the task title.
        /// </summary>
        protected void Init()
        {
            if (this._initialized)
            {
                return;
            }

            this._task.StateChanged += this.OnStateChanged;
            this._task.Init(null);

            ViewCommands.Setup setup = new ViewCommands.Setup();

            setup.TargetViewName = "Default_List_View";
            setup.Title = this._task.Labels.Title;

            this.NotifiyCommandToViews(setup);

            this._initialized = true;

        }

        public virtual void ShowDialog()
        {
            if (!this._initialized)
            {
                Init();
            }

            // StartTaskParameters is passed as it is and is null unless set beforehand.
            this._task.Start(this.StartTaskParameters);
        }

        public virtual void Resume()
        {
            this._task.Resume(null);
        }

        public void StopTask()
        {
            // Unsubscribes before Stop, so state changes caused by stopping do not reach
            // OnTaskStateChanged. _initialized stays true, so a later ShowDialog starts the task
            // again without subscribing again.
            this._task.StateChanged -= this.OnStateChanged;
            this._task.Stop(null);
            OnStopTask();
        }

        protected virtual void OnStopTask()
        {
            var disposeCmd = new ViewCommands.Dispose();
            // An empty target name goes to every view in the same call.
            disposeCmd.TargetViewName = string.Empty;

            this.NotifiyCommandToViews(disposeCmd);
        }

        public void Suspend()
        {
            this._task.Suspend(null);
        }

        public void SetViewVisiblity(string viewName, Visibility visibility, WindowState state = WindowState.Normal)
        {
            // The indexer throws KeyNotFoundException for an unknown name, unlike GetView, which
            // returns null.
            var targetView = this._currentViews[viewName];

            targetView.Execute(new ChangeVisibility(visibility, state));
        }

        #region State

        protected abstract BaseActivityViewModel GetItemViewModel(BaseActivity activityBase);

        protected abstract void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e);

        private void OnStateChanged(object sender, AbstractStateChangedEventArgs e)
        {
            // The as cast passes null when the arguments are another subclass of
            // AbstractStateChangedEventArgs, so overrides must handle a null e.
            OnTaskStateChanged(sender, e as TaskStateChangedEventArgs);
        }

        #endregion State

        protected virtual void NotifiyCommandToViews(BaseTaskViewCommand cmd)
        {
            // Works on a snapshot of the views, so a view that adds or removes views while
            // executing a command does not break the loop.
            foreach (var view in this._currentViews.Values.ToList())
            {
                view.Execute(cmd);
            }
        }

        
        private object _lock = new object();

        public BaseTaskParameters StartTaskParameters { get; set; }

        #region IResettable implementation

        public virtual void Reset()
        {
        }

        #endregion IResettable implementation

        public bool IsTaskCompleted
        {
            get
            {
                // Compares the state with error and warning stripped, so a flagged state whose
                // stripped form is Terminated still counts as completed.
                return this._task.CurrentState.GetStateWithoutErrorOrWarning() == StatesEnum.Terminated;
            }
        }

        public bool IsTaskRunning
        {
            get
            {
                // True when any activity's stripped state is Running, and the loop stops at the
                // first such activity. With no activities, the initial true is returned. Example:
                // Idle then Running gives true; Idle then Terminated gives false.
                bool isRunning = true;

                foreach(var activity in this._task.Activities)
                {
                    isRunning = activity.Value.CurrentState.GetStateWithoutErrorOrWarning() == StatesEnum.Running;

                    if(isRunning)
                    {
                        break;
                    }
                }

                return isRunning;
            }
        }

        public bool IsTaskErrorOrWarning
        {
            get
            {
                return this._task.IsInErrorOrWarning;
            }
        }

        public StatesEnum CurrentTaskStateWithoutError
        {
            get
            {
                return this._task.CurrentState.GetStateWithoutErrorOrWarning();
            }
        }
    }
}
