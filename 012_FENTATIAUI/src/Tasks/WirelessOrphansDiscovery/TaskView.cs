/*
 * Shows a DevExpress window that lists the activities of a wireless orphans discovery task, with
 * one overall progress bar; the controller drives it through Execute. Each command is applied
 * through Dispatcher.InvokeIfRequired. ChangeVisibility and Dispose are applied only when their
 * target name is empty or equals VIEW_NAME, while Add, Update and Setup are applied without that
 * check. Progress counts 100 units per activity index, so the bar's maximum grows as activities
 * are added. The window follows its owner's activation for Topmost. While a controller is
 * attached, closing the window only minimizes it; Dispose detaches the controller and then closes
 * the window.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public partial class TaskView : DevExpress.Xpf.Core.DXWindow, ITaskView
    {
        #region [Members]
        public const string VIEW_NAME = "WIDUP_Discovery_Default_List_View";
        /// <summary>
        /// Set by SetController and cleared by Dispose. While it is non-null, OnClosing cancels any
        /// close request.
        /// </summary>
        private BaseTaskController _controller;
        #endregion

        #region [Constructor]
        public TaskView(Window owner)
        {
            InitializeComponent();

            Owner = owner;

            ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            listViewAction.ItemsSource = ObservableActivities;

            ViewName = VIEW_NAME;
            Height = 360;

            // Removing the handlers before adding them leaves at most one subscription per handler
            // for this window.
            if (Owner != null)
            {
                Owner.Deactivated -= owner_Deactivated;
                Owner.Activated -= owner_Activated;
                Owner.Deactivated += owner_Deactivated;
                Owner.Activated += owner_Activated;
            }
        }

        /// <summary>
        /// The window stays topmost only while its owner is active, so it does not stay above other
        /// applications.
        /// </summary>
        private void owner_Deactivated(object sender, EventArgs e)
        {
            this.Topmost = false;
        }


        private void owner_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }
        #endregion

        #region [Properties]
        private FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();
        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }
        #endregion

        #region [View Interface]
        public string ViewName { get; protected set; }

        /// <summary>
        /// A command of any other type is ignored without an error.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            if (commandToExecute is Add)
                ExecuteCommandAdd(commandToExecute as Add);
            else if (commandToExecute is Update)
                ExecuteCommandUpdate(commandToExecute as Update);
            else if (commandToExecute is Setup)
                ExecuteCommandSetup(commandToExecute as Setup);
            else if (commandToExecute is Dispose)
                ExecuteCommandDispose(commandToExecute as Dispose);
            else if (commandToExecute is ChangeVisibility)
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
        }

        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl;
        }

        /// <summary>
        /// The title is applied at SystemIdle priority, after work of higher priority on the
        /// dispatcher.
        /// </summary>
        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                this.Title = cmdSetup.Title;
            }
            , DispatcherPriority.SystemIdle);
        }

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            if (String.IsNullOrEmpty(cmdVisibility.TargetViewName) || cmdVisibility.TargetViewName == ViewName)
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (cmdVisibility.VisiblityToSet.HasValue)
                    {
                        this.Visibility = cmdVisibility.VisiblityToSet.Value;
                    }

                    if (cmdVisibility.WindowStateToSet.HasValue)
                    {
                        this.WindowState = cmdVisibility.WindowStateToSet.Value;
                    }

                    if (cmdVisibility.EnableTopMost.HasValue)
                    {
                        this.Topmost = cmdVisibility.EnableTopMost.Value;
                    }
                }
                , DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandDispose(Dispose dispose)
        {
            if (String.IsNullOrEmpty(dispose.TargetViewName) || ViewName == dispose.TargetViewName)
            {
                // RemoveView runs and _controller is cleared before Close, so the OnClosing that
                // Close raises finds no controller and lets the window close. The owner's handlers
                // are removed first so the owner no longer holds references to this window.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (Owner != null)
                    {
                        Owner.Deactivated -= owner_Deactivated;
                        Owner.Activated -= owner_Activated;
                    }

                    _controller.RemoveView(this);
                    _controller = null;
                    Close();
                }
                , DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            BaseActivityViewModel acViewModel = null;
            // The row is found by activity Name before the work is dispatched. SingleOrDefault
            // throws if two rows share a name.
            if (cmdUpdate.ActivityToUpdate != null)
                acViewModel = ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);

            Dispatcher.InvokeIfRequired(() =>
            {
                if (acViewModel != null)
                {
                    UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                }

                // The close button follows the state of the updated activity's parent task.
                if (cmdUpdate.ActivityToUpdate != null)
                    btnClose.Visibility = GetButtonCloseVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
            }
            , DispatcherPriority.SystemIdle);
        }

        private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, FENTATIA.Model.Tasks.BaseActivity acModel)
        {
            if (acViewModel == null || acModel == null)
            {
                return;
            }

            acViewModel.CurrentState = acModel.CurrentState;
            acViewModel.Percentage = acModel.Percentage;
            acViewModel.MainDescription = acModel.MainDescription;
            acViewModel.SubDescription = acModel.SubDescription;

            // Each activity covers 100 units, placed by its index. For example, Index 2 at 40
            // percent gives 240. With three activities added, Maximum is 300, so the label reads
            // 80 %.
            int overallProgress = acViewModel.Index * 100 + acViewModel.Percentage;
            progressBar.Value = overallProgress;
            // A zero value shows "0 %" without using Maximum in a division.
            if (overallProgress != 0)
            {
                progressBar.Content = ((int)(overallProgress / progressBar.Maximum * 100)).ToString() + " %";
            }
            else
            {
                progressBar.Content = "0 %";
            }

            // The label changes only when the activity has messages, so an earlier message stays
            // shown otherwise.
            if (acModel.GetMessageCount() > 0)
            {
                lblMessage.Content = acModel.GetMessages();
                lblMessage.ToolTip = acModel.GetMessages();
            }
        }

        /// <summary>
        /// The close button is shown only when the parent task's state, after
        /// GetStateWithoutErrorOrWarning, is Failure or Completed.
        /// </summary>
        private Visibility GetButtonCloseVisibility(FENTATIA.Model.Tasks.StatesEnum tState)
        {
            if (tState.GetStateWithoutErrorOrWarning() == FENTATIA.Model.Tasks.StatesEnum.Failure
                || tState.GetStateWithoutErrorOrWarning() == FENTATIA.Model.Tasks.StatesEnum.Completed)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Hidden;
            }
        }
        /// <summary>
        /// Holds the largest (Index + 1) * 100 seen so far. Math.Max keeps an activity added out of
        /// order from shrinking it; for example, indexes 2 then 0 keep it at 300.
        /// </summary>
        public int ProgressBarFullLength { get; set; }
        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            int nextMaxPercentage = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
            ProgressBarFullLength = Math.Max(ProgressBarFullLength, nextMaxPercentage);

            BaseActivityViewModel vm = activityViewCommandAdd.ActivityItemViewToAdd;

            Dispatcher.InvokeIfRequired(() =>
            {
                ObservableActivities.Add(vm);
                progressBar.Maximum = ProgressBarFullLength;
            }
            , DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// The button asks the controller to suspend the task. It does not close the window.
        /// </summary>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            _controller.Suspend();
        }

        /// <summary>
        /// While a controller is attached, a close request is cancelled and the window is minimized
        /// instead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_controller != null)
            {
                e.Cancel = true;
                this.WindowState = WindowState.Minimized;
            }
        }
        #endregion
    }
}
