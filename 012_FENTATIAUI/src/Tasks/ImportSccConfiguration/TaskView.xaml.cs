/*
 * Runs a progress window for an import task, driven by view commands that a BaseTaskController
 * sends through Execute. Add commands append activity view models and enlarge the progress bar,
 * Update commands copy an activity's state into its view model, recompute the overall percentage
 * and show the close button once the task reaches a final state. Setup sets the title and
 * ChangeVisibility adjusts visibility, window state and topmost. While a controller is attached,
 * closing is cancelled. The Dispose command detaches the controller, disposes the log view model
 * and closes the window. UI changes go through the dispatcher because commands can arrive from
 * other threads.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks.ImportSccConfiguration.SccLogControl;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using static FENTATIA.UI.Extensions.LocalizationExtensions;

namespace FENTATIA.UI.Tasks.ImportSccConfiguration
{
	/// <summary>
	/// Логика взаимодействия для TaskView.xaml
	/// </summary>
	public partial class TaskView : DevExpress.Xpf.Core.DXWindow, ITaskView
    {
        /// <summary>
        /// Execute ignores every command whose TargetViewName differs from this name.
        /// </summary>
        public const string VIEW_NAME = "Default_List_View";
        public string ViewName { get; protected set; }

        private BaseTaskController _controller;
        public TaskView(Window owner)
        {
            InitializeComponent();
            LocalizeComponent();
            Owner = owner;
            ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            listViewAction.ItemsSource = ObservableActivities;
            ViewName = VIEW_NAME;

            if (Owner != null)
            {
                // Removing the handlers before adding them keeps them from being attached twice to
                // the same owner.
                Owner.Deactivated -= owner_Deactivated;
                Owner.Activated -= owner_Activated;
                Owner.Deactivated += owner_Deactivated;
                Owner.Activated += owner_Activated;
            }
        }

        private void LocalizeComponent()
        {
            tabLog.Header = UILabels.Logs.Localize();
            tabActivity.Header = UILabels.Activities.Localize();
        }
        /// <summary>
        /// The window stays topmost only while its owner is the active window.
        /// </summary>
        private void owner_Deactivated(object sender, EventArgs e)
        {
            Topmost = false;
        }

        private void owner_Activated(object sender, EventArgs e)
        {
            Topmost = true;
        }
        
        private Installation Installation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // The close button stops the task instead of closing the window; the window itself
            // closes only through the Dispose command, since OnClosing cancels while a controller
            // is set.
            _controller.StopTask();
        }

        /// <summary>
        /// Cancelling while a controller is attached blocks the user from closing the window
        /// mid-task; ExecuteCommandDispose clears the controller first so its own Close call
        /// succeeds.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_controller != null)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Commands are matched by runtime type in this order; a command of any other type is
        /// ignored.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            if (commandToExecute.TargetViewName != VIEW_NAME)
            {
                return;
            }

            //Cas commande Add
            if (commandToExecute is Add)
            {
                ExecuteCommandAdd(commandToExecute as Add);
            }
            //Cas commande Update
            else if (commandToExecute is Update)
            {
                ExecuteCommandUpdate(commandToExecute as Update);
            }
            //Cas commande Setup
            else if (commandToExecute is Setup)
            {
                ExecuteCommandSetup(commandToExecute as Setup);
            }
            //Cas commande Dispose
            else if (commandToExecute is Dispose)
            {
                ExecuteCommandDispose(commandToExecute as Dispose);
            }
            //Cas commande ShowHide
            else if (commandToExecute is ChangeVisibility)
            {
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
            }
        }

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                // The nullable comparison returns early when the requested visibility equals the
                // current one, and then WindowStateToSet and EnableTopMost are skipped as well.
                if (cmdVisibility.VisiblityToSet == this.Visibility)
                    return;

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

            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.Title = cmdSetup.Title;

            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Only the first matching Dispose acts, because _controller is set to null and later calls
        /// fail the check.
        /// </summary>
        private void ExecuteCommandDispose(Dispose dispose)
        {
            if (ViewName == dispose.TargetViewName && _controller != null)
            {
                _controller.RemoveView(this);
                // Clearing the controller before Close matters: OnClosing cancels closing whenever
                // _controller is not null.
                _controller = null;

                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (Owner != null)
                    {
                        Owner.Deactivated -= owner_Deactivated;
                        Owner.Activated -= owner_Activated;
                    }

                    // The log control's DataContext is expected to be a UcSccLogViewModel;
                    // disposing it unregisters it from the log manager.
                    var sccLogVm = (ucLog.DataContext as UcSccLogViewModel);

                    sccLogVm.Dispose();
                    this.Close();

                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            BaseActivityViewModel acViewModel = null;
            if (cmdUpdate.ActivityToUpdate != null)
            {
                // The activity is found by Name on the calling thread; SingleOrDefault throws if
                // two activities share a name and returns null when none matches, in which case
                // only the close button is updated.
                acViewModel = this.ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
            }

            this.Dispatcher.InvokeIfRequired(() =>
            {
                if (acViewModel != null)
                {
                    UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                }

                // The close button follows the state of the updated activity's parent task.
                if (cmdUpdate.ActivityToUpdate != null)
                {
                    var currentState = cmdUpdate.ActivityToUpdate.ParentTask.CurrentState;
                    this.btnClose.Visibility = this.GetButtonCloseVisibility(currentState);
                }

            }, System.Windows.Threading.DispatcherPriority.SystemIdle);
        }
        private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, BaseActivity acModel)
        {
            if (acViewModel != null && acModel != null)
            {
                acViewModel.CurrentState = acModel.CurrentState;
                acViewModel.Percentage = acModel.Percentage;
                acViewModel.MainDescription = acModel.MainDescription;
                acViewModel.SubDescription = acModel.SubDescription;
                // Each activity owns a 100-unit slice of the bar by its Index. Example: Index 2 at
                // 40 % gives 240; with four activities added, Maximum is 400, so the label reads
                // (240 / 400) * 100 = 60 %.
                int percentage = acViewModel.Index * 100 + acViewModel.Percentage;
                this.progressBar.Value = percentage;

                if (percentage != 0)
                {
                    // Maximum is a double, so the division is not an integer division.
                    this.progressBar.Content = ((int)((percentage / progressBar.Maximum) * 100)).ToString() + " %";
                }
                else
                {
                    this.progressBar.Content = "0 %";
                }

                // The message label keeps its previous text when the activity has no messages.
                if (acModel.GetMessageCount() > 0)
                {
                    this.lblMessage.ToolTip = lblMessage.Content = acModel.GetMessages();
                }
            }
        }
        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            // Error and warning variants are reduced to their base state first, so a state such as
            // success with warnings still counts as Success.
            StatesEnum tStateSimplify = tState.GetStateWithoutErrorOrWarning();
            switch (tStateSimplify)
            {
                case StatesEnum.Success:
                case StatesEnum.Failure:
                case StatesEnum.Blocked:
                    return Visibility.Visible;
                default:
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// The highest (Index + 1) * 100 seen so far across Add commands; it becomes the progress
        /// bar Maximum.
        /// </summary>
        public int ProgressBarFullLength { get; set; }

        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // Example: an activity with Index 3 needs 400 units; Math.Max keeps the bar from
            // shrinking when activities arrive out of order.
            var progressAdjute = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
            ProgressBarFullLength = Math.Max(this.ProgressBarFullLength, progressAdjute);

            var vm = activityViewCommandAdd.ActivityItemViewToAdd;

            // SystemIdle priority runs the addition after pending work of higher priority in the
            // dispatcher queue.
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.ObservableActivities.Add(vm);
                this.progressBar.Maximum = ProgressBarFullLength;
            }, System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Setting a controller also makes OnClosing refuse to close the window until Dispose
        /// clears it.
        /// </summary>
        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl;
        }

        #region Gestion des boutons sur les dialogues
        /// <summary>
        /// Hides the DXWindow title bar buttons by making them transparent and not hit-testable
        /// rather than removing them, so the layout is unchanged; each cast expects the named part
        /// to exist and to be a Button.
        /// </summary>
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {

            // remove buttons
            var defButton = (System.Windows.Controls.Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.PART_CloseButton.ToString());
            defButton.IsHitTestVisible = false;
            defButton.Opacity = 0;

            var itemMax = (System.Windows.Controls.Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.PART_MinimizeButton.ToString());
            itemMax.IsHitTestVisible = false;
            itemMax.Opacity = 0;

            var itemMin = (System.Windows.Controls.Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.PART_RestoreButton.ToString());
            itemMin.IsHitTestVisible = false;
            itemMin.Opacity = 0;

            var itemRestore = (System.Windows.Controls.Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.PART_MinimizeButton.ToString());
            itemRestore.IsHitTestVisible = false;
            itemRestore.Opacity = 0;

            var itemClose = (System.Windows.Controls.Button)DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(this, DevExpress.Xpf.Core.DXWindow.ButtonParts.PART_MaximizeButton.ToString());
            itemClose.IsHitTestVisible = false;
            itemClose.Opacity = 0;
        }

        #endregion
    }
}
