/*
 * Window for the module discovery task, with an activities list bound to ObservableActivities, a
 * progress bar, a message label and localized log and activity tabs. A controller given through
 * SetController sends BaseTaskViewCommand objects to Execute, which routes each by its type to a
 * handler that applies it through the window's dispatcher. The window follows its owner's
 * activation for Topmost, turns closing into minimizing while it has a controller, and hides its
 * caption buttons, so it closes through a Dispose command that detaches the owner handlers, leaves
 * the controller and then calls Close.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.ModulesDiscovery;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.ModulesDiscovery

{
    /// <summary>
    /// Interaction logic for TaskView.xaml
    /// </summary>
    public partial class TaskView : DXWindow, ITaskView
    {
        /// <summary>
        /// Visibility and Dispose commands act on this window only when their TargetViewName is
        /// empty or equals this name.
        /// </summary>
        public const string VIEW_NAME = "Discovery_Default_List_View";

       private BaseTaskController _controller;

        public TaskView(Window owner)
        {
            InitializeComponent();
            this.LocalizeComponent();
            this.Owner = owner;

            // The collection stays the list's ItemsSource for the window's lifetime; handlers
            // change it in place rather than replacing it.
            this.ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            this.listViewAction.ItemsSource = this.ObservableActivities;
            this.ViewName = VIEW_NAME;
			this.Height = 360;

            if (this.Owner != null)
            {
                // Removing before adding leaves at most one subscription per handler; removal with
                // a new delegate works because delegates with the same target and method compare
                // equal.
                this.Owner.Deactivated -= new EventHandler(owner_Deactivated);
                this.Owner.Activated -= new EventHandler(owner_Activated);

                this.Owner.Deactivated += new EventHandler(owner_Deactivated);
                this.Owner.Activated += new EventHandler(owner_Activated);
            }
        }

        private void LocalizeComponent()
        {
            this.tabLog.Header = UILabels.Logs.Localize();
            this.tabActivity.Header = UILabels.Activities.Localize();
        }

       /// <summary>
       /// The window is topmost only while its owner is active.
       /// </summary>
       private void owner_Deactivated(object sender, EventArgs e)
        {
            this.Topmost = false;
        }

        private void owner_Activated(object sender, EventArgs e)
        {
            this.Topmost = true;
        }

        internal FENTATIA.Model.Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            _controller.Suspend();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // While a controller is attached, any close request becomes a minimize;
            // ExecuteCommandDispose clears _controller before Close so that its own close goes
            // through.
            if (this._controller != null)
            {
                e.Cancel = true;
                this.WindowState = WindowState.Minimized;
            }
        }
        #region ITaskView Members

        public string ViewName { get; protected set; }

        /// <summary>
        /// Command types not tested below are ignored.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            // Perform View Command :)
            if (commandToExecute is Add)
            {
                this.ExecuteCommandAdd(commandToExecute as Add);
            }
            else if (commandToExecute is Update)
            {
                this.ExecuteCommandUpdate(commandToExecute as Update);
            }
            else if (commandToExecute is Setup)
            {
                this.ExecuteCommandSetup(commandToExecute as Setup);
            }
            else if (commandToExecute is Dispose)
            {
                this.ExecuteCommandDispose(commandToExecute as Dispose);
            }
            else if (commandToExecute is ChangeVisibility)
            {
                this.ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
            }
        }

        private void ExecuteCommandSetup(Setup cmdSetup)

        {
            this.Dispatcher.InvokeIfRequired(() => { this.Title = cmdSetup.Title; }, DispatcherPriority.SystemIdle);
        }

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)

        {
            if (String.IsNullOrEmpty(cmdVisibility.TargetViewName) ||
                (cmdVisibility.TargetViewName == this.ViewName))
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    // Each nullable field is applied only when it has a value, so one command can
                    // change just visibility, window state or topmost.
                    if (cmdVisibility.VisiblityToSet != null)
                    {
                        this.Visibility = cmdVisibility.VisiblityToSet.Value;
                    }

                    if (cmdVisibility.WindowStateToSet != null)
                    {
                        this.WindowState = cmdVisibility.WindowStateToSet.Value;
                    }

                    if (cmdVisibility.EnableTopMost != null)
                    {
                        this.Topmost = cmdVisibility.EnableTopMost.Value;
                    }
                },
                DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandDispose(Dispose dispose)
        {
            if (String.IsNullOrEmpty(dispose.TargetViewName) ||
                (this.ViewName == dispose.TargetViewName))
            {
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.Owner != null)
                    {
                        this.Owner.Deactivated -= new EventHandler(owner_Deactivated);
                        this.Owner.Activated -= new EventHandler(owner_Activated);
                    }

                    // The order matters: _controller must be null before Close, or OnClosing would
                    // cancel the close and minimize the window instead.
                    this._controller.RemoveView(this);
                    this._controller = null;
                    this.Close();
                },
                DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            BaseActivityViewModel acViewModel = null;

            if (cmdUpdate.ActivityToUpdate != null)
            {
                // The lookup runs before dispatching; SingleOrDefault throws if two activities
                // share the name, and an unknown name or a null activity leaves nothing to update.
                acViewModel = this.ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
            }

            this.Dispatcher.InvokeIfRequired(() =>
                                            {
                                                if (acViewModel != null)
                                                {
                                                    this.UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                                                }
                                            },
                                            DispatcherPriority.SystemIdle);
        }

        private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, BaseActivity acModel)
        {
            if ((acViewModel != null) && (acModel != null))
            {
                acViewModel.CurrentState = acModel.CurrentState;
                acViewModel.Percentage = acModel.Percentage;
                acViewModel.MainDescription = acModel.MainDescription;
                acViewModel.SubDescription = acModel.SubDescription;


                // Each activity owns a 100-wide slice of the bar: Index 2 at 40 percent gives a
                // value of 240.
                int globalPercentage = (acViewModel.Index * 100) + acViewModel.Percentage;

                this.progressBar.Value = globalPercentage;

                if(globalPercentage != 0)
                { 
                    // The label shows the value as a share of Maximum, times 100 and truncated by
                    // the int cast.
                    this.progressBar.Content = ((int)((globalPercentage / this.progressBar.Maximum) * 100)).ToString() + " %";
                }
                else { this.progressBar.Content = "0 %";}

                // The same text, the activity's messages or an empty string, goes to both content
                // and tooltip.
                this.lblMessage.Content = this.lblMessage.ToolTip = acModel.GetMessageCount() > 0 ? acModel.GetMessages() : String.Empty;
            }
        }

        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            if (!tState.IsInErrorOrWarning() && tState.GetStateWithoutErrorOrWarning() != StatesEnum.Error &&
                tState.GetStateWithoutErrorOrWarning() != StatesEnum.Terminated)
            {
                return Visibility.Hidden;
            }

            return Visibility.Visible;
        }

        public int ProgressBarFullLength { get; set; }

        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // Maximum is the end of the slice of the highest index seen, so indices 0 to 3 give
            // 400; Math.Max keeps it from shrinking when a lower index arrives later.
            int globalPercentage = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
            this.ProgressBarFullLength = Math.Max(this.ProgressBarFullLength, globalPercentage);
            BaseActivityViewModel vm = activityViewCommandAdd.ActivityItemViewToAdd;

            this.Dispatcher.InvokeIfRequired(() => 
            {
                // The collection and the bar belong to the UI thread, so they are changed only
                // inside the dispatcher call.
                this.ObservableActivities.Add(vm);
                this.progressBar.Maximum = this.ProgressBarFullLength;
            }, 
            DispatcherPriority.SystemIdle);
        }
        #endregion

        public void SetController(BaseTaskController ctrl)
        {
            this._controller = ctrl;
        }

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Hide and disable the caption buttons of the task view
            Button closeButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            // Opacity 0 with hit testing off makes each button invisible and unclickable while it
            // keeps its place in the window template.
            closeButton.IsHitTestVisible = false;
            closeButton.Opacity = 0;

            Button minimizeButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            minimizeButton.IsHitTestVisible = false;
            minimizeButton.Opacity = 0;

            Button maximizeButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            maximizeButton.IsHitTestVisible = false;
            maximizeButton.Opacity = 0;

            Button collapseButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            collapseButton.IsHitTestVisible = false;
            collapseButton.Opacity = 0;

            Button restoreButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            restoreButton.IsHitTestVisible = false;
            restoreButton.Opacity = 0;
        }
    }
}
