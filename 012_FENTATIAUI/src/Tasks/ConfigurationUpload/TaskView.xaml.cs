/*
 * A DevExpress window shows the activities of one task and is driven entirely by view commands
 * that a BaseTaskController passes to Execute. Execute ignores commands aimed at another view name
 * and hands each Add, Update, Setup, Dispose or ChangeVisibility command to its own handler. Each
 * handler passes its UI changes to Dispatcher.InvokeIfRequired. Add grows the shared
 * ObservableActivities list and the progress bar maximum, and Update copies activity state into
 * the matching row and recomputes the bar. While a controller is set, the window refuses to close.
 * Only a Dispose command detaches the controller, unhooks the owner events and closes the window.
 */
namespace FENTATIA.UI.Tasks.ConfigurationUpload
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Native;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Tasks;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Tasks.ViewCommands;
    using FENTATIA.UI.Extensions;

    public partial class TaskView : DXWindow, ITaskView
    {
        #region Declarations

        /// <summary>
        /// Execute compares each command's TargetViewName with this constant, not with the ViewName
        /// property, and the constructor also assigns it to ViewName.
        /// </summary>
        public const string VIEW_NAME = "Default_List_View";

        /// <summary>
        /// The controller for the task view.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.MaintainabilityRules",
            "SA1401:FieldsMustBePrivate",
            Justification = "Reviewed. Suppression is OK here.")]
        private BaseTaskController _controller;

        #endregion Declarations
        
        public TaskView(Window owner)
        {
            this.InitializeComponent();
            this.Owner = owner;

            this.ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            // Binding the list to the collection means rows added by Add commands appear in
            // listViewAction without further code.
            this.listViewAction.ItemsSource = this.ObservableActivities;
            this.ViewName = VIEW_NAME;

            // Removing before adding keeps each handler attached at most once. Removing a handler
            // that is not attached has no effect.
            if (this.Owner != null)
            {
                this.Owner.Deactivated -= this.owner_Deactivated;
                this.Owner.Activated -= this.owner_Activated;
                this.Owner.Deactivated += this.owner_Deactivated;
                this.Owner.Activated += this.owner_Activated;
            }
        }
        
        /// <summary>
        /// Together with owner_Activated, this makes Topmost follow the owner, so the window stays
        /// above other windows only while its owner is the active one.
        /// </summary>
        private void owner_Deactivated(object sender, System.EventArgs e)
        {
            this.Topmost = false;
        }

        private void owner_Activated(object sender, System.EventArgs e)
        {
            this.Topmost = true;
        }

        #region Properties

        private Installation Installation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        #endregion Properties

        #region Events

        /// <summary>
        /// The button only asks the controller to stop the task. The window itself closes later
        /// through ExecuteCommandDispose, because OnClosing cancels any close while a controller is
        /// set.
        /// </summary>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            _controller.StopTask();
        }

        /// <summary>
        /// Handles the Closing event of the control.
        /// The window is only closable from the controller, hence the closing event is ignored
        ///  as long as the controller is not null
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // ExecuteCommandDispose sets _controller to null before it calls Close, which is what
            // lets that one close go through.
            if (_controller != null)
            {
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        #endregion Events

        #region Methods

        public string ViewName { get; protected set; }

        /// <summary>
        /// The command's runtime type picks the handler. A command of any other type, or one aimed
        /// at another view name, is dropped without effect.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            if (commandToExecute.TargetViewName != VIEW_NAME)
            {
                return;
            }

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

        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            this.Dispatcher.InvokeIfRequired(
                delegate
                {
                    // A null VisiblityToSet never equals the current Visibility, so it falls
                    // through. A requested visibility equal to the current one returns early and
                    // also skips the WindowState and Topmost settings carried by the same command.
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
                });
        }

        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            // Setup changes only the title. No other window state is touched.
            this.Dispatcher.InvokeIfRequired(delegate { this.Title = cmdSetup.Title; });
        }

        private void ExecuteCommandDispose(Dispose dispose)
        {

            // The null check makes a second Dispose do nothing, because the first one has already
            // cleared _controller.
            if (this.ViewName == dispose.TargetViewName && this._controller != null)
            {
                // Clearing the field after RemoveView is what lets OnClosing stop cancelling, so
                // the Close further down succeeds.
                _controller.RemoveView(this);
                _controller = null;
                

                this.Dispatcher.InvokeIfRequired(
                    delegate
                    {
                        if (this.Owner != null)
                        {
                            // The handlers are detached so the owner's events no longer hold a
                            // reference to this closed window.
                            Owner.Deactivated -= this.owner_Deactivated;
                            Owner.Activated -= this.owner_Activated;
                        }

                        (ucLog.DataContext as UploadLogControl.UcUploadLogViewModel).Dispose();
                        this.Close();
                    });
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            // The lookup runs on the calling thread before dispatch. SingleOrDefault throws if two
            // rows share the activity's name, and it yields null when none matches, in which case
            // only the button and warning visibility are refreshed.
            BaseActivityViewModel acViewModel = null;

            if (cmdUpdate.ActivityToUpdate != null)
            {
                acViewModel = ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
            }

            this.Dispatcher.InvokeIfRequired(
                delegate
                {
                    if (acViewModel != null)
                    {
                        this.UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                    }

                    // ActivityToUpdate is dereferenced here only when it is not null, as in the
                    // lookup above.
                    if (cmdUpdate.ActivityToUpdate != null)
                    {
                        // The close button and both HTTP warning elements are all derived from the
                        // parent task's state, not from the single activity's state.
                        this.btnClose.Visibility = GetButtonCloseVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
                        this.lblWarningHttp.Visibility = GetWarningVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
                        this.imgWarningHttp.Visibility = GetWarningVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
                    }
                }, DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// The model's state, percentage and descriptions are copied onto the row. The bar then
        /// treats each completed activity as 100 units plus the current one's percentage. Nothing
        /// happens if either argument is null.
        /// </summary>
        private void UpdateActivityViewModel(BaseActivityViewModel acViewModel, BaseActivity acModel)
        {
            if (acViewModel != null && acModel != null)
            {
                acViewModel.CurrentState = acModel.CurrentState;
                acViewModel.Percentage = acModel.Percentage;
                acViewModel.MainDescription = acModel.MainDescription;
                acViewModel.SubDescription = acModel.SubDescription;

                // on fait la somme du pourcent des activités déjà complétées avec le pourcent de l'activité actuelle.
                int intAmountOfLoadingBar = (acViewModel.Index * 100) + acViewModel.Percentage;

                // For example, Index 2 at 40 % gives 240. With three activities added, Maximum is
                // 300, so the label shows (int)(240 / 300 * 100) = "80 %".
                progressBar.Value = intAmountOfLoadingBar;

                if (intAmountOfLoadingBar != 0)
                {
                    // Maximum is a double, so the division is fractional, and the int cast then
                    // truncates: 100 of 300 shows "33 %".
                    progressBar.Content = ((int)((intAmountOfLoadingBar / progressBar.Maximum) * 100)).ToString() + " %";
                }
                else
                {
                    progressBar.Content = "0 %";
                }

                // display the messages.
                if (acModel.GetMessageCount() > 0)
                {
                    // The label and its tooltip are replaced only when the model has messages, so
                    // the last shown text stays when an update carries none.
                    this.lblMessage.Content = this.lblMessage.ToolTip = acModel.GetMessages();
                }                
            }
        }

        /// <summary>
        /// Gets the button close visibility.
        /// </summary>
        /// <param name="tState">The task state.</param>
        /// <returns>a value indicating if it must be visible or not.</returns>
        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            // Only the state returned by GetStateWithoutErrorOrWarning is matched below, not
            // tState itself.
            StatesEnum cState = tState.GetStateWithoutErrorOrWarning();

            // Terminated, Blocked and Warning show the close button. Every other state uses
            // Hidden, which still reserves the button's layout space.
            switch (cState)
            {
                case StatesEnum.Terminated:
                case StatesEnum.Blocked:
                case StatesEnum.Warning:
                    return Visibility.Visible;
                default:
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Gets the HTTP warning visibility.
        /// </summary>
        /// <param name="tState">The task state.</param>
        /// <returns>a value indicating if it must be visible or not.</returns>
        private Visibility GetWarningVisibility(StatesEnum tState)
        {
            StatesEnum cState = tState.GetStateWithoutErrorOrWarning();
            // Because && short-circuits, the HTTP setting is read only when the state is Warning.
            if (cState == StatesEnum.Warning && FENTATIA.Model.Configurations.ConfigurationModel.Instance.CurrentSubProjectSettings.HttpEnabled.Value)
            {
                return Visibility.Visible;
            }

            return Visibility.Hidden;
        }

        public int ProgressBarFullLength { get; set; }

        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // Each activity owns a 100-unit slot, so the bar must reach (Index + 1) * 100. Indexes
            // 0, 1 and 2 give 100, 200 and 300.
            var valueToReachInPercent = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;

            // Math.Max keeps the largest target, so an activity added out of order cannot shrink
            // the bar. The value is computed here and assigned to Maximum inside the dispatched
            // delegate.
            ProgressBarFullLength = Math.Max(this.ProgressBarFullLength, valueToReachInPercent);

            var acActivityToAdd = activityViewCommandAdd.ActivityItemViewToAdd;

            this.Dispatcher.InvokeIfRequired(
                delegate
                {
                    ObservableActivities.Add(acActivityToAdd);
                    this.progressBar.Maximum = this.ProgressBarFullLength;
                },
                DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Once a controller is set, the user can no longer close the window until a Dispose
        /// command clears it.
        /// </summary>
        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl;
        }

        #endregion Methods

        /// <summary>
        /// Handles the Loaded event of the DXWindow control.
        /// Removes the buttons from the window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The title-bar buttons are made transparent and hit-test invisible rather than
            // removed. They keep their layout space but cannot be clicked.
            Button btn;
            btn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Minimize.ToString());
            btn.IsHitTestVisible = false;
            btn.Opacity = 0;
            btn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            btn.IsHitTestVisible = false;
            btn.Opacity = 0;
            btn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Maximize.ToString());
            btn.IsHitTestVisible = false;
            btn.Opacity = 0;
            btn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_Restore.ToString());
            btn.IsHitTestVisible = false;
            btn.Opacity = 0;
            // With the title-bar close hidden, btnClose is the only close control left, and it
            // routes through the controller.
            btn = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.PART_CloseButton.ToString());
            btn.IsHitTestVisible = false;
            btn.Opacity = 0;
        }
    }
}
