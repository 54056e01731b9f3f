/*
 * Window that lists the configuration-load activities with an overall progress bar, driven
 * entirely by commands from a BaseTaskController. Execute accepts only commands addressed to
 * VIEW_NAME and dispatches them by concrete type. UI changes are marshalled through
 * Dispatcher.InvokeIfRequired. Each activity occupies 100 progress units starting at Index*100,
 * and the bar's maximum grows as activities are added. While a controller is attached, closing is
 * cancelled, so the Dispose command is the path that detaches the controller and closes the
 * window. Topmost follows the owner window's activation.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks.ConfigurationLoad.LoadLogControl;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Tasks.ConfigurationLoad
{
    #region Views

    /// <summary>
    ///     Logica di interazione per TaskView.xaml
    /// </summary>
    public partial class TaskView : ITaskView
    {
        #region Costants

        /// <summary>
        /// TaskController addresses every command to this name, and Execute ignores all others.
        /// </summary>
        public const string VIEW_NAME = "Default_List_View";

        #endregion

        #region Fields

        private BaseTaskController _controller;

        #endregion

        #region Constructors

        public TaskView(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            ObservableActivities = new ObservableCollection<BaseActivityViewModel>();
            listViewAction.ItemsSource = ObservableActivities;
            ViewName = VIEW_NAME;
            
            if (Owner != null)
            {
                // Removing the handlers before adding them keeps them from being attached twice.
                // Removing a handler that was never added does nothing.
                Owner.Deactivated -= owner_Deactivated;
                Owner.Activated -= owner_Activated;
                Owner.Deactivated += owner_Deactivated;
                Owner.Activated += owner_Activated;
            }   
        }

        private void owner_Deactivated(object sender, EventArgs e)
        {
            Topmost = false;
        }

        private void owner_Activated(object sender, EventArgs e)
        {
            Topmost = true;
        }

        #endregion

        #region Properties (Public)

        public string ViewName { get; protected set; }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// The type tests run in order and the first match wins. A command of any other type is
        /// silently ignored.
        /// </summary>
        public void Execute(BaseTaskViewCommand commandToExecute)
        {
            if (commandToExecute.TargetViewName != VIEW_NAME)
            {
                return;
            }

            if (commandToExecute as Add != null)
            {
                ExecuteCommandAdd(commandToExecute as Add);
            }
            
            else if (commandToExecute as Update != null)
            {
                ExecuteCommandUpdate(commandToExecute as Update);
            }
            
            else if (commandToExecute as Setup != null)
            {
                ExecuteCommandSetup(commandToExecute as Setup);
            }

            else if (commandToExecute as Dispose != null)
            {
                ExecuteCommandDispose(commandToExecute as Dispose);
            }
            else if (commandToExecute as ChangeVisibility != null)
            {
                ExecuteCommandChangeVisibility(commandToExecute as ChangeVisibility);
            }
        }
        
        #endregion

        #region Methods (Private)
        
        private void ExecuteCommandChangeVisibility(ChangeVisibility cmdVisibility)
        {
            Dispatcher.InvokeIfRequired(() =>
                                        {
                                            // This comparison short-circuits the whole lambda, so
                                            // when the target visibility equals the current one,
                                            // WindowState and Topmost are skipped too. A null
                                            // VisiblityToSet never equals a Visibility value, so
                                            // Topmost-only commands still reach the later steps.
                                            if (cmdVisibility.VisiblityToSet == Visibility)
                                                return;

                                            if (cmdVisibility.VisiblityToSet != null)
                                            {
                                                Visibility = cmdVisibility.VisiblityToSet.Value;
                                            }

                                            if (cmdVisibility.WindowStateToSet != null)
                                            {
                                                WindowState = cmdVisibility.WindowStateToSet.Value;
                                            }
                                            if (cmdVisibility.EnableTopMost != null)
                                            {
                                                Topmost = cmdVisibility.EnableTopMost.Value;
                                            }
                                            
                                        }, DispatcherPriority.Normal);
        }

        private void ExecuteCommandSetup(Setup cmdSetup)
        {
            Dispatcher.InvokeIfRequired(() =>
                                        {
                                            Title = cmdSetup.Title;
                                        }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// The controller is detached before Close is queued because OnClosing cancels the close
        /// for as long as _controller is set. A Dispose that arrives with no controller attached
        /// does nothing.
        /// </summary>
        private void ExecuteCommandDispose(Dispose dispose)
        {
            if (ViewName == dispose.TargetViewName && _controller != null)
            {
                _controller.RemoveView(this);
                _controller = null;
                
                Dispatcher.InvokeIfRequired(() =>
                                            {
                                                if (Owner != null)
                                                {
                                                    Owner.Deactivated -= owner_Deactivated;
                                                    Owner.Activated -= owner_Activated;
                                                }

                                                (ucLog.DataContext as UcLoadLogViewModel).Dispose();
                                                Close();
                                            }, DispatcherPriority.Normal);
            }
        }

        private void ExecuteCommandUpdate(Update cmdUpdate)
        {
            BaseActivityViewModel acViewModel = null;
            if (cmdUpdate.ActivityToUpdate != null)
            {
                // The lookup runs on the calling thread. SingleOrDefault returns null when no row
                // has the name and throws when two rows share it.
                acViewModel = ObservableActivities.SingleOrDefault(a => a.Name == cmdUpdate.ActivityToUpdate.Name);
            }

            // SystemIdle queues this update behind higher-priority UI work. Add uses the same
            // priority, so an Update dispatched after an Add runs after the row exists.
            Dispatcher.InvokeIfRequired(() =>
                {
                    if (acViewModel != null)
                    {
                        UpdateActivityViewModel(acViewModel, cmdUpdate.ActivityToUpdate);
                    }

                    if (cmdUpdate.ActivityToUpdate != null)
                        btnClose.Visibility = GetButtonCloseVisibility(cmdUpdate.ActivityToUpdate.ParentTask.CurrentState);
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
                
                // For example, Index 2 at 40 percent gives 240. With Maximum 400 (indices 0 to 3),
                // this yields 240/400*100 = 60, shown as "60 %". The label is capped at 100.
                int currentProgressBarValue = acViewModel.Index * 100 + acViewModel.Percentage;
                progressBar.Value = currentProgressBarValue;
                if (currentProgressBarValue !=0)
                {
                    int progressValue = (int)(currentProgressBarValue / progressBar.Maximum * 100);
                    if (progressValue > 100) { progressValue = 100; }
                    progressBar.Content = progressValue + " %";

                }
                else
                {
                    progressBar.Content = "0 %";
                }
                // When the activity has no messages, the label keeps whatever text it showed
                // before.
                if (acModel.GetMessageCount() > 0)
                {
                    lblMessage.ToolTip = lblMessage.Content = acModel.GetMessages();
                }
            }
        }

        /// <summary>
        /// Error and warning flags are stripped first, so a Completed state with a warning still
        /// shows the button.
        /// </summary>
        private Visibility GetButtonCloseVisibility(StatesEnum tState)
        {
            switch (tState.GetStateWithoutErrorOrWarning())
            {
                case StatesEnum.Completed:
                case StatesEnum.Failure:
                case StatesEnum.Terminated:
                    return Visibility.Visible;
                default:
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Holds the largest end position seen so far. It is updated on the calling thread, while
        /// the bar's Maximum is updated on the dispatcher.
        /// </summary>
        public int ProgressBarFullLength { get; set; }
        
        private void ExecuteCommandAdd(Add activityViewCommandAdd)
        {
            // For example, an activity with Index 3 ends at 400. Math.Max keeps an earlier, larger
            // value when activities arrive out of order.
            int newPbMaxLenght = (activityViewCommandAdd.ActivityItemViewToAdd.Index + 1) * 100;
            ProgressBarFullLength = Math.Max(ProgressBarFullLength, newPbMaxLenght);
            var vm = activityViewCommandAdd.ActivityItemViewToAdd;
            Dispatcher.InvokeIfRequired(() =>
                                        {
                                            ObservableActivities.Add(vm);
                                            progressBar.Maximum = ProgressBarFullLength;
                                            
                                        }, DispatcherPriority.SystemIdle);
        }
        
        #endregion

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Stopping the task makes the controller's OnStopTask send Dispose, which in turn
            // detaches the controller and closes this window.
            _controller.StopTask();
        }

        private FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();

        private ObservableCollection<BaseActivityViewModel> ObservableActivities { get; set; }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_controller != null)
            {
                // The window cannot close while a controller is attached; only
                // ExecuteCommandDispose clears _controller.
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// The controller must be set for Dispose to act, because ExecuteCommandDispose requires a
        /// non-null _controller.
        /// </summary>
        public void SetController(BaseTaskController ctrl)
        {
            _controller = ctrl;
        }

        private void DXWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Remove the title bar buttons
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_Restore.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_Restore.ToString())).Opacity = 0;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_CloseButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_CloseButton.ToString())).Opacity = 0;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_MinimizeButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_MinimizeButton.ToString())).Opacity = 0;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_CloseButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_CloseButton.ToString())).Opacity = 0;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_MaximizeButton.ToString())).IsHitTestVisible = false;
            ((Button)LayoutHelper.FindElementByName(this, ButtonParts.PART_MaximizeButton.ToString())).Opacity = 0;
        }
    }

    #endregion
}
