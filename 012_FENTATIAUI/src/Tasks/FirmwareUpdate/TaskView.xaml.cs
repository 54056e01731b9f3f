/*
 * Window that shows a firmware update's activities and log, driven entirely by view commands from
 * its controller. Execute drops commands addressed to other view names and routes the rest by
 * type. Each handler posts its UI work to the window's Dispatcher. Add grows the progress range,
 * Update refreshes an item, the overall progress and the close button, and Dispose detaches the
 * controller and closes the window. Closing is cancelled while a controller is attached, so
 * stopping the task through the controller is the only way out. The window is topmost only while
 * its owner is active.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Tasks.FirmwareUpdate
{
    /// <summary>
    /// Interaktionslogik für TaskView.xaml
    /// </summary>
    public partial class TaskView : DXWindow, ITaskView
    {
        /// <summary>
        /// Shared with the controller as the target name; a command carrying any other name is
        /// ignored.
        /// </summary>
        public const string VIEW_NAME = "Default_List_View";

        /// <summary>
        /// Set through SetController and cleared by Dispose. While it is non-null, OnClosing
        /// cancels every close.
        /// </summary>
        private BaseTaskController _controller;

        public TaskView(Window owner)
        {
            InitializeComponent();
            this.LocalizeComponent();

            this.Owner = owner;

            this.ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            this.listViewAction.ItemsSource = this.ObservableActivities;

            this.ViewName = VIEW_NAME;

            if (this.Owner != null)
            {
                // Removing before adding keeps the handlers from being attached twice. Removing a
                // handler that is not attached has no effect, and a new delegate for the same
                // method and target counts as equal.
                this.Owner.Deactivated -= new EventHandler(this.owner_Deactivated);
                this.Owner.Activated -= new EventHandler(this.owner_Activated);
                this.Owner.Deactivated += new EventHandler(this.owner_Deactivated);
                this.Owner.Activated += new EventHandler(this.owner_Activated);
            }
        }

        private void LocalizeComponent()
        {
            this.tabLog.Header = LocalizationExtensions.Localize(UILabels.Logs);
            this.tabActivity.Header = LocalizationExtensions.Localize(UILabels.Activities);
        }

        /// <summary>
        /// The window gives up topmost while its owner is inactive and takes it back when the owner
        /// is activated again.
        /// </summary>
        private void owner_Deactivated(object sender, EventArgs e)
        {
            this.Topmost = false;
        }

        private void owner_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }

        private Installation Installation
        {
            get { return Installation.GetInstance(); }
        }

        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        public string ViewName { get; protected set; }

        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            // Commands addressed to any other view name are ignored; a command of any type not
            // listed below also falls through and does nothing.
            if (commandToExecute.TargetViewName != VIEW_NAME)
                return;

            if (commandToExecute is ViewCommands.Add)
                this.ExecuteCommandAdd(commandToExecute as ViewCommands.Add);
            else if (commandToExecute is ViewCommands.Update)
                this.ExecuteCommandUpdate(commandToExecute as ViewCommands.Update);
            else if (commandToExecute is ViewCommands.Setup)
                this.ExecuteCommandSetup(commandToExecute as ViewCommands.Setup);
            else if (commandToExecute is ViewCommands.Dispose)
                this.ExecuteCommandDispose(commandToExecute as ViewCommands.Dispose);
            else if (commandToExecute is ViewCommands.ChangeVisibility)
                this.ExecuteCommandChangeVisibility(commandToExecute as ViewCommands.ChangeVisibility);
            return;
        }

        private void ExecuteCommandChangeVisibility(ViewCommands.ChangeVisibility cmdVisibility)
        {            
            this.Dispatcher.InvokeIfRequired(() =>
            {
                // A null VisiblityToSet never equals a Visibility value, so commands without a
                // visibility pass this check and apply only their window state and topmost parts.
                // If the requested visibility already equals the current one, the whole command
                // returns here, and its WindowState and Topmost parts are skipped too.
                var visibilityToSet = cmdVisibility.VisiblityToSet;
                Visibility current = this.Visibility;
                if (visibilityToSet == current)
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
            }, DispatcherPriority.Normal);
        }

        private void ExecuteCommandSetup(ViewCommands.Setup cmdSetup)
        {
            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.Title = cmdSetup.Title;
            }, DispatcherPriority.Normal);
        }

        private void ExecuteCommandDispose(ViewCommands.Dispose dispose)
        {
            // The controller check makes Dispose act once: a second Dispose finds it null. The
            // controller is cleared before Close is posted, otherwise OnClosing would cancel the
            // close.
            if (this.ViewName == dispose.TargetViewName && _controller != null)
            {
                _controller.RemoveView(this);
                _controller = null;
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.Owner != null)
                    {
                        this.Owner.Deactivated -= new EventHandler(this.owner_Deactivated);
                        this.Owner.Activated -= new EventHandler(this.owner_Activated);
                    }
                    (this.ucLog.DataContext as FirmwareLogControl.UcFirmwareLogViewModel).Dispose();
                    this.Close();
                }, DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandUpdate(ViewCommands.Update cmdUpdate)
        {
            BaseActivityViewModel acViewModel = null;

            if (cmdUpdate.ActivityToUpdate != null)
            {
                // Matching is by activity name: no match gives null and nothing is refreshed,
                // while two items sharing a name make SingleOrDefault throw. The lookup runs on
                // the calling thread, before the dispatcher work.
                acViewModel = this.ObservableActivities
                    .SingleOrDefault(
                    (a => a.Name == cmdUpdate.ActivityToUpdate.Name));
            }

            this.Dispatcher.InvokeIfRequired(() =>
            {
                if (acViewModel != null)
                {
                    this.UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                }

                // The close button follows the state of the updated activity's parent task.
                if (cmdUpdate.ActivityToUpdate != null)
                {
                    // The close button follows the state of the task that owns the activity, not
                    // the activity's own state.
                    this.btnClose.Visibility = this.GetButtonCloseVisibility
                        (cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
                }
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

                // Each activity owns a 100-point band by its Index. For example, Index 2 at 40
                // percent gives 240; with three activities added the maximum is 300, so the label
                // reads 240 / 300 * 100 = 80, shown as "80 %".
                int currentActivityTotalPercentage = acViewModel.Index * 100 + acViewModel.Percentage;


                this.progressBar.Value = currentActivityTotalPercentage;


                // A total of zero is written as "0 %" directly rather than computed.
                if (currentActivityTotalPercentage != 0)
                {
                    this.progressBar.Content =
                    ((int)(currentActivityTotalPercentage / this.progressBar.Maximum * 100)).ToString() + " %";
                }
                else
                    this.progressBar.Content = "0 %";                

                // The message label is replaced only when the activity has messages, so earlier
                // text stays when a later update brings none.
                if (acModel.GetMessageCount() > 0)
                {
                    this.lblMessage.Content = this.lblMessage.ToolTip = acModel.GetMessages();
                }
            }
        }

        /// <summary>
        /// The close button shows for Running, Terminated, Blocked and Waiting, whatever error or
        /// warning part the state carries; any other state, such as Created, hides it.
        /// </summary>
        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            switch (StatesEnumExtensionMethods.GetStateWithoutErrorOrWarning(tState))
            {
                case StatesEnum.Running:
                case StatesEnum.Terminated:
                case StatesEnum.Blocked:
                case StatesEnum.Waiting:
                    return Visibility.Visible;
                default:
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Holds the largest (Index + 1) * 100 seen so far; Math.Max keeps it from shrinking when
        /// activities arrive out of order. For example, adding Index 4 sets it to 500.
        /// </summary>
        public int ProgressBarFullLength { get; set; } = 0;
        private void ExecuteCommandAdd(ViewCommands.Add activityViewCommandAdd)
        {
            // Computed on the calling thread; only the list insert and the Maximum update run on
            // the dispatcher.
            var currentIndexTotalPercentage = ((activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100);

            this.ProgressBarFullLength = Math.Max(this.ProgressBarFullLength, currentIndexTotalPercentage);

            var vmToAdd = activityViewCommandAdd.ActivityItemViewToAdd;

            this.Dispatcher.InvokeIfRequired(() =>
            {
                this.ObservableActivities.Add(vmToAdd);
                this.progressBar.Maximum = this.ProgressBarFullLength;
            }, DispatcherPriority.SystemIdle);
        }

        public void SetController(BaseTaskController ctrl)
        {
            this._controller = ctrl;
        }



        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides the window's own title-bar buttons by making them transparent and unclickable,
            // so the window can only be ended through btnClose and the controller.
            Button button1 = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            button1.IsHitTestVisible = false;
            button1.Opacity = 0.0;
            Button button2 = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            button2.IsHitTestVisible = false;
            button2.Opacity = 0.0;
            Button button3 = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            button3.IsHitTestVisible = false;
            button3.Opacity = 0.0;
            Button button4 = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            button4.IsHitTestVisible = false;
            button4.Opacity = 0.0;
            Button button5 = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            button5.IsHitTestVisible = false;
            button5.Opacity = 0.0;
        }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // The close button does not close the window itself; it stops the task, and the window
            // closes when the resulting Dispose command arrives.
            this._controller.StopTask();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Any close attempt, including the system one, is cancelled while a controller is
            // attached; after Dispose clears it, Close goes through.
            if (this._controller != null)
                e.Cancel = true;
            base.OnClosing(e);
        }
    }
}
