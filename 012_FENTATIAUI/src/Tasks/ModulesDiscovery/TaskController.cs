/*
 * Drives the views of the modules discovery task. Each activity state change is turned into a
 * queue of Add, Update and ChangeVisibility commands, which are sent in order to the default list
 * view and the found-modules view. It also exposes operations used by forms: full and quick scans,
 * inserting or replacing discovered items, and pairing a module with a discovered device. For
 * pairing, GetDiscoveredItem stores ModuleToPair and shows a modal candidate list, and
 * ShowFieldCandidate reads ModuleToPair back to bind the chosen device and update the
 * installation.
 */
namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Tasks;
    using FENTATIA.Model.Tasks.ModulesDiscovery;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Helpers;
    using FENTATIA.UI.Tasks.ViewCommands;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Task = FENTATIA.Model.Tasks.ModulesDiscovery.Task;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Localization;
    using FENTATIA.UI.Extensions;
    using Keys = FENTATIA.Localization.Keys;

    public class TaskController : BaseTaskController
    {
        /// <summary>
        /// All candidate commands are built up front, and only those chosen for the current state
        /// are queued. For Initialized, the queue is: hide found modules, show the default list,
        /// then update it.
        /// </summary>
        protected override void OnTaskStateChanged(object sender, TaskStateChangedEventArgs e)
        {
            Queue<BaseTaskViewCommand> viewCommandsToSend = new Queue<BaseTaskViewCommand>();

            // Update the default list view
            var updateDefaultListCommand = new Update { TargetViewName = "Discovery_Default_List_View" };
            // Without an involved activity the command carries no activity, and no switch case
            // runs.
            if (e.InvolvedActivity != null)
                updateDefaultListCommand.ActivityToUpdate = e.InvolvedActivity;

            // Commands changing the visibility of the found modules view and of the default list view
            var showFoundModulesCommand = new ChangeVisibility
            {
                TargetViewName = "FULL_FOUND_MODULE_VIEW_NAME",
                VisiblityToSet = Visibility.Visible,
            };
            var hideFoundModulesCommand = new ChangeVisibility
            {
                TargetViewName = "FULL_FOUND_MODULE_VIEW_NAME",
                VisiblityToSet = Visibility.Hidden,
            };
            var showDefaultListCommand = new ChangeVisibility
            {
                TargetViewName = "Discovery_Default_List_View",
                VisiblityToSet = Visibility.Visible,
            };
            var hideDefaultListCommand = new ChangeVisibility
            {
                TargetViewName = "Discovery_Default_List_View",
                VisiblityToSet = Visibility.Hidden,
            };

            // If there is an involved activity, react to its state
            if (e.InvolvedActivity != null)
            {
                // Error and warning flags are stripped, so a state carrying them still lands in
                // its base case.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    // Add the activity to the views each time an activity is initiated
                    case StatesEnum.Created:
                        // The item view model type depends on the activity type; see
                        // GetItemViewModel.
                        var addCommand = new Add();
                        addCommand.ActivityItemViewToAdd = this.GetItemViewModel(e.InvolvedActivity);
                        addCommand.TargetViewName = string.Empty;
                        viewCommandsToSend.Enqueue(addCommand);
                        break;
                    case StatesEnum.Initialized:
                        viewCommandsToSend.Enqueue(hideFoundModulesCommand);
                        viewCommandsToSend.Enqueue(showDefaultListCommand);
                        viewCommandsToSend.Enqueue(updateDefaultListCommand);
                        break;
                    case StatesEnum.Terminated:
                        viewCommandsToSend.Enqueue(hideFoundModulesCommand);
                        viewCommandsToSend.Enqueue(hideDefaultListCommand);
                        break;
                    // Submaster discovery brings back the default list. User matching at 0 percent
                    // swaps to the found-modules view, unless the task skips user matching. In
                    // every Running case the default list is updated afterwards.
                    case StatesEnum.Running:
                        if (e.InvolvedActivity.Name == "DiscoverySubmasters")
                        {
                            viewCommandsToSend.Enqueue(hideFoundModulesCommand);
                            viewCommandsToSend.Enqueue(showDefaultListCommand);
                        }
                        else if (e.InvolvedActivity.Name == "UserMatching" &&
                                 e.InvolvedActivity.Percentage == 0)
                        {
                            viewCommandsToSend.Enqueue(hideDefaultListCommand);
                            if (!DiscoverTask.SkipUserMatchingActivity)
                            {
                                viewCommandsToSend.Enqueue(showFoundModulesCommand);
                            }
                        }
                        viewCommandsToSend.Enqueue(updateDefaultListCommand);
                        break;
                    // Unlike the other updates, this one has no target view name.
                    case StatesEnum.Blocked:
                        var abortedUpdate = new Update();
                        if (e.InvolvedActivity != null)
                            abortedUpdate.ActivityToUpdate = e.InvolvedActivity;
                        viewCommandsToSend.Enqueue(abortedUpdate);
                        break;
                    default:
                        var commandUpdate = new Update();
                        if (e.InvolvedActivity != null)
                            commandUpdate.ActivityToUpdate = e.InvolvedActivity;
                        viewCommandsToSend.Enqueue(commandUpdate);
                        break;
                }
            }

            // A Queue enumerates in insertion order, so hide commands reach the views before the
            // show and update commands queued after them.
            foreach (BaseTaskViewCommand commandToSend in viewCommandsToSend)
            {
                this.NotifiyCommandToViews(commandToSend);
            }

            // This compares the raw state rather than the stripped one. When user matching is
            // skipped, pairing runs directly through ShowFieldCandidate once the views have been
            // notified.
            if (e.InvolvedActivity != null &&
                DiscoverTask.SkipUserMatchingActivity &&
                e.InvolvedActivity.Name == "UserMatching" &&
                e.InvolvedActivity.CurrentState == StatesEnum.Running)
            {
                ShowFieldCandidate();
            }
        }

        protected override BaseActivityViewModel GetItemViewModel(FENTATIA.Model.Tasks.BaseActivity activityBase)
        {
            // User matching activities get their own view model; every other activity gets the
            // generic ActivityViewModel.
            if (activityBase is FENTATIA.Model.Tasks.ModulesDiscovery.ActivityUserMatching)
                return new UserMatchingActivityViewModel(activityBase as FENTATIA.Model.Tasks.ModulesDiscovery.ActivityUserMatching);
            else
                return new ActivityViewModel(activityBase);
        }

        /// <summary>
        /// Null when the base task is not a modules discovery Task.
        /// </summary>
        public Task DiscoverTask => _task as Task;


        #region Change view visiblity

        /// <summary>
        /// Builds a visibility command that also carries a window state, aimed at the named view.
        /// </summary>
        private static BaseTaskViewCommand GetVisibilityCmd(string viewName, Visibility visibility,
                                                            WindowState state)
        {
            return new ChangeVisibility(visibility, state)
            {
                TargetViewName = viewName,
            };
        }

        #endregion // Change view visiblity

        #region Exposed methods used by forms

        /// <summary>
        /// Both singletons are resolved on every access.
        /// </summary>
        private static FENTATIA.Model.Installation.Installation CurrentInstallation { get { return FENTATIA.Model.Installation.Installation.GetInstance(); } }

        private static FENTATIA.Model.Configurations.ConfigurationModel ConfigurationModel { get { return FENTATIA.Model.Configurations.ConfigurationModel.Instance; } }

        /// <summary>
        /// Nothing happens without a ModuleToPair. If no discovered device matches it, the user is
        /// informed and nothing is bound. Otherwise the shared discovery controller shows the
        /// candidate dialog, and a confirmed choice is bound to the module before the installation
        /// is updated. A cancelled dialog returns null, which leaves everything untouched.
        /// </summary>
        public void ShowFieldCandidate()
        {
            if (this.ModuleToPair == null)
            {
                return;
            }

            if (!this.DiscoverTask.HasSomeMatch(this.ModuleToPair))
            {
                ConfigurationModel.Dialog.ShowDialogInfo(
                    (string)Keys.Controller.UserMessages.Infos.Discovery.NoModuleOfSameTypeFound,
                    DialogChoices.Ok);
                return;
            }

            DiscoveredItemViewModel discovery = TaskModulesDiscoveryControllerHelper.DiscoveryController.GetDiscoveredItem(this.ModuleToPair);
            if (discovery != null)
            {
                TaskModulesDiscoveryControllerHelper.DiscoveryController.DiscoverTask.BindDiscovered(discovery.Discovered, this.ModuleToPair);
                CurrentInstallation.Update(this.ModuleToPair, null, false, false);
            }
        }

        public override void Resume()
        {
            // The task is returned to Initialized before the base resume logic runs.
            _task.CurrentState = StatesEnum.Initialized;
            base.Resume();
        }

        public IModule ModuleToPair { get; set; }
        /// <summary>
        /// Also records the module in ModuleToPair, so later calls to ShowFieldCandidate pair the
        /// same module. Returns null when there is no match or the dialog is not confirmed.
        /// </summary>
        public DiscoveredItemViewModel GetDiscoveredItem(IModule module)
        {
            ModuleToPair = module;
            DiscoveredItemViewModel selected = null;
            if (DiscoverTask.HasSomeMatch(ModuleToPair))
            {
                // The dialog is built on the UI dispatcher. selected is assigned inside the
                // delegate and read after InvokeIfRequired returns.
                Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    //Discovered Items
                    List<DiscoveredItemViewModel> discoveredItemViewModels = new List<DiscoveredItemViewModel>();
                    FinderMatchingDiscoveredWindow dialog = new FinderMatchingDiscoveredWindow();
                    var matchs = DiscoverTask.GetCandidatesFor(ModuleToPair);
                    foreach (Model.Tasks.ModulesDiscovery.Discovered d in matchs)
                    {
                        DiscoveredItemViewModel divm = new DiscoveredItemViewModel(d);
                        discoveredItemViewModels.Add(divm);
                    }
                    dialog.gridMatchingDiscoverdList.ItemsSource = discoveredItemViewModels;
                    // GetValueOrDefault treats a null dialog result as a cancellation.
                    if (dialog.ShowDialog().GetValueOrDefault())
                    {
                        selected = dialog.SelectedRow;
                    }
                }, DispatcherPriority.Normal);

                return selected;
            }
            else
            {
                return null;
            }
        }

        internal void PerformFullScan()
        {
            // The views are reset to the default list before the scan starts, so scan progress
            // shows there.
            SetViewVisiblity("FULL_FOUND_MODULE_VIEW_NAME", Visibility.Hidden, WindowState.Normal);
            SetViewVisiblity("Discovery_Default_List_View", Visibility.Visible, WindowState.Normal);
            DiscoverTask.PerformFullScan();
        }

        internal void PerformQuickScan()
        {
            SetViewVisiblity("FULL_FOUND_MODULE_VIEW_NAME", Visibility.Hidden, WindowState.Normal);
            SetViewVisiblity("Discovery_Default_List_View", Visibility.Visible, WindowState.Normal);
            DiscoverTask.PerformQuickScan();
        }

        internal void InsertInInstallation(DiscoveredItemViewModel vmToAdd)
        {
            // Rows without a valid part number are silently skipped. Otherwise the row is rebound
            // to the newly added module.
            if (vmToAdd.HasValidPartNumber)
            {
                IModule added = DiscoverTask.AddDiscovered(vmToAdd.Discovered);
                vmToAdd.SetNewBoundElement(added);
            }
        }

        internal void ReplaceInInstallation(DiscoveredItemViewModel vmToReplace)
        {
            // Unlike insertion, no part number check is made before replacing.
            IModule replaced = DiscoverTask.ReplaceDiscovered(vmToReplace.Discovered);
            vmToReplace.SetNewBoundElement(replaced);
        }

        #endregion // Exposed methods used by forms
    }
}
