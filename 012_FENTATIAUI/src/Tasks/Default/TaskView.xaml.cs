/*
 * A DevExpress window that shows a task's activities as a list with an overall progress bar, and
 * reacts to commands sent by its controller. Execute accepts only commands addressed to VIEW_NAME
 * and routes them by type. The handlers pass their UI work through Dispatcher.InvokeIfRequired.
 * Add grows the list and the progress maximum, Update copies model state into the matching row and
 * recomputes the bar, ChangeVisibility and Setup alter window properties, and Dispose detaches
 * from the controller and closes. While a controller is set the window refuses to close, so only
 * Dispose ends it, and topmost follows whether the owner window is active.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.Default
{
    /// <summary>
    /// Interaction logic for TaskView.xaml
    /// </summary>
    public partial class TaskView : DXWindow, ITaskView
    {
        /// <summary>
        /// Execute ignores any command whose TargetViewName differs from this value.
        /// </summary>
        public const string VIEW_NAME = "Default_List_View";
        /// <summary>
        /// Set through SetController. While it is non-null every close request is cancelled;
        /// Dispose clears it before calling Close.
        /// </summary>
        private BaseTaskController _controller;

        public TaskView(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            listViewAction.ItemsSource = ObservableActivities;
            ViewName = VIEW_NAME;

            if (Owner != null)
            {
                // Removing before adding keeps each handler registered only once on the owner.
                Owner.Deactivated -= owner_Deactivated;
                Owner.Activated -= owner_Activated;
                Owner.Deactivated += owner_Deactivated;
                Owner.Activated += owner_Activated;
            }
        }

        /// <summary>
        /// Topmost tracks the owner: the window stays above other windows only while its owner is
        /// the active window.
        /// </summary>
        private void owner_Deactivated(object sender, EventArgs e)
        {
            Topmost = false;
        }

        private void owner_Activated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        /// <summary>
        /// Evaluates Installation.GetInstance() on each access.
        /// </summary>
        private Installation Installation => Installation.GetInstance();

        /// <summary>
        /// Bound to the list as its ItemsSource in the constructor, so adding view models here adds
        /// rows.
        /// </summary>
        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        /// <summary>
        /// The close button does not close the window itself; it asks the controller to stop the
        /// task.
        /// </summary>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            _controller.StopTask();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled whenever a controller is attached. ExecuteCommandDispose sets
            // _controller to null before calling Close, so that close goes through.
            if (_controller != null)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        #region ITaskView Implementation

        public string ViewName { get; protected set; }

        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            // Commands for other views are dropped here, and commands of any type not listed below
            // fall through without effect.
            if (commandToExecute.TargetViewName != VIEW_NAME) return;

            if (commandToExecute is Add)
            {
                ExecuteCommandAdd(commandToExecute as Add);
            }

            else if (commandToExecute is Update)
            {
                ExecuteCommandUpdate(commandToExecute as Update);
            }

            else if (commandToExecute is Setup)
            {
                ExecuteCommandSetup(commandToExecute as Setup);
            }

            else if (commandToExecute is Dispose)
            {
                ExecuteCommandDispose(commandToExecute as Dispose);
            }

            else if (commandToExecute is ChangeVisibility)
            {
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
            }
        }

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                // If the requested visibility equals the current one, the method returns before
                // WindowState and Topmost are applied. A null VisiblityToSet never matches, so
                // topmost-only commands always get through.
                if (cmdVisibility.VisiblityToSet == Visibility)
                    return;
                if (cmdVisibility.VisiblityToSet.HasValue)
                    Visibility = cmdVisibility.VisiblityToSet.Value;
                if (cmdVisibility.WindowStateToSet.HasValue)
                    WindowState = cmdVisibility.WindowStateToSet.Value;
                if (cmdVisibility.EnableTopMost.HasValue)
                    Topmost = cmdVisibility.EnableTopMost.Value;
            }, DispatcherPriority.Normal);
        }

        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            Dispatcher.InvokeIfRequired(() => { Title = cmdSetup.Title; }, DispatcherPriority.Normal);
        }

        private void ExecuteCommandDispose(Dispose dispose)
        {
            // The first Dispose clears _controller, so a repeated Dispose does nothing. A window
            // that never received a controller also ignores Dispose.
            if (ViewName == dispose.TargetViewName && _controller != null)
            {
                _controller.RemoveView(this);
                _controller = null;
                // Owner events are unhooked before Close, so the closed window no longer reacts to
                // owner activation.
                Dispatcher.InvokeIfRequired(() => {
                    if (Owner != null)
                    {
                        Owner.Deactivated -= owner_Deactivated;
                        Owner.Activated -= owner_Activated;
                    }
                    Close();
                }, DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            // find corresponding viewModel to update
            BaseActivityViewModel acViewModel = null;
            // The row is matched by activity Name before dispatching. SingleOrDefault gives null
            // when no row has that name and throws when more than one does. A missing row still
            // lets the close button update.
            if (cmdUpdate.ActivityToUpdate != null)
            {
                acViewModel = ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
            }

            Dispatcher.InvokeIfRequired(() =>
            {

                if (acViewModel != null)
                {
                    UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                }

                // The close button follows the state of the parent task, not the state of this
                // single activity.
                if (cmdUpdate.ActivityToUpdate != null)
                    btnClose.Visibility = GetButtonCloseVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState); ;

            }, DispatcherPriority.SystemIdle);
        }

        private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, BaseActivity acModel)
        {
            if (acViewModel != null && acModel != null)
            {
                acViewModel.CurrentState = acModel.CurrentState;
                acViewModel.Percentage = acModel.Percentage;
                acViewModel.MainDescription = acModel.MainDescription;
                acViewModel.SubDescription = acModel.SubDescription;

                // Each activity spans 100 units, and earlier indices count as full. For Index 2 at
                // Percentage 40 the value is 240; with a Maximum of 400 the label reads 60 %.
                int progressValue = ((acViewModel.Index * 100) + acViewModel.Percentage);
                progressBar.Value = progressValue;

                // A zero value is written directly as 0 % instead of being divided by Maximum.
                if (progressValue != 0)
                {
                    progressBar.Content = ((int)((progressValue / progressBar.Maximum) * 100)).ToString() + " %";
                }
                else
                {
                    progressBar.Content = "0 %";
                }

                // The label changes only when the model has messages; otherwise the previous text
                // and tooltip remain.
                if (acModel.GetMessageCount() > 0)
                {
                    lblMessage.Content = lblMessage.ToolTip = acModel.GetMessages();
                }
            }
        }

        /// <summary>
        /// Completed, Blocked and Waiting show the close button. Any other state uses Hidden, which
        /// keeps the button's layout space.
        /// </summary>
        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            var state = tState.GetStateWithoutErrorOrWarning();
            switch (state)
            {
            case StatesEnum.Completed:

                return Visibility.Visible;

            case StatesEnum.Blocked:

                return Visibility.Visible;

            case StatesEnum.Waiting:

                return Visibility.Visible;

            default:
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// The largest (Index + 1) * 100 seen in any Add so far. It only grows, so adding
        /// activities out of order never shrinks the bar.
        /// </summary>
        public int ProgressBarFullLength { get; set; }

        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // For Index 3 this is 400, room for four activities of 100 units each.
            var progress = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
            ProgressBarFullLength = Math.Max(ProgressBarFullLength, progress);

            var vm = activityViewCommandAdd.ActivityItemViewToAdd;
            // The row and the new Maximum are applied at SystemIdle priority, the same priority
            // ExecuteCommandUpdate uses.
            Dispatcher.InvokeIfRequired(() =>
            {
                ObservableActivities.Add(vm);
                progressBar.Maximum = ProgressBarFullLength;
            }, DispatcherPriority.SystemIdle);
        }

        #endregion

        /// <summary>
        /// Until this is called, closing is not blocked and Dispose commands are ignored.
        /// </summary>
        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl;
        }

        /// <summary>
        /// Makes the DevExpress title-bar buttons invisible and unclickable while they keep their
        /// place in the layout.
        /// </summary>
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Hide the key buttons, this buttons are replaced
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MinimizeButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MinimizeButton.ToString())).Opacity = 0;

            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MaximizeButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MaximizeButton.ToString())).Opacity = 0;

            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.CloseButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.CloseButton.ToString())).Opacity = 0;

            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MaximizeButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.MaximizeButton.ToString())).Opacity = 0;

            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.RestoreButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.RestoreButton.ToString())).Opacity = 0;
        }
    }
}
