/*
 * Turns the state changes of the discovery task's activities into view commands, so the default
 * list view and the full found-module view are shown or hidden as scanning, processing,
 * termination and user matching progress. OnTaskStateChanged queues the commands for one change
 * and sends them to the views in queue order. An activity that reaches Waiting is wrapped in a
 * view model, and a user-matching activity gets a UserMatchingActivityViewModel that the full view
 * keeps as its data source. When user matching completes and the task skips it, ShowFieldCandidate
 * lets the user pick a discovered item for ModuleToPair and binds it into the installation.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core;
using FENTATIA.UI.Finder;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Tasks.ViewCommands;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class TaskController : BaseTaskController
    {
        public TaskController()
        {
        }

        /// <summary>
        /// User-matching activities get the richer view model, because TaskFullView only accepts an
        /// Add whose item is a UserMatchingActivityViewModel; every other activity gets the plain
        /// ActivityViewModel.
        /// </summary>
        protected override BaseActivityViewModel GetItemViewModel(BaseActivity activityBase)
        {
            if (activityBase is ActivityUserMatching)
                return new UserMatchingActivityViewModel(activityBase as ActivityUserMatching);
            return new ActivityViewModel(activityBase);
        }

        /// <summary>
        /// Builds a ChangeVisibility command addressed to one view by name, setting both its
        /// visibility and its window state.
        /// </summary>
        private static BaseTaskViewCommand
            GetVisibilityCmd(
                string viewName,
                Visibility visibility,
                WindowState state
            )
        {
            return new ChangeVisibility(visibility, state)
            { TargetViewName = viewName };
        }

        protected override void OnTaskStateChanged(object sender,
                                                      TaskStateChangedEventArgs e)
        {
            // Commands go out in the order they are enqueued, so a hide that is queued before a
            // show takes effect first.
            Queue<BaseTaskViewCommand> commands = new Queue<BaseTaskViewCommand>();
            var updateCmd = new Update
            {
                TargetViewName = "WIDUP_Discovery_Default_List_View"
            };

            if (e.InvolvedActivity != null)
                updateCmd.ActivityToUpdate = e.InvolvedActivity;

            var visFullScanViewVisible = new ChangeVisibility
            {
                TargetViewName = "WIDUP_FULL_FOUND_MODULE_VIEW_NAME",
                VisiblityToSet = Visibility.Visible,
            };

            var visFullScanViewHidden = new ChangeVisibility
            {
                TargetViewName = "WIDUP_FULL_FOUND_MODULE_VIEW_NAME",
                VisiblityToSet = Visibility.Hidden
            };

            var visDefaultViewVisible = new ChangeVisibility
            {
                TargetViewName = "WIDUP_Discovery_Default_List_View",
                VisiblityToSet = Visibility.Visible,
            };

            var visDefaultViewHidden = new ChangeVisibility
            {
                TargetViewName = "WIDUP_Discovery_Default_List_View",
                VisiblityToSet = Visibility.Hidden
            };

            if (e.InvolvedActivity != null)
            {
                // Error and warning flags are removed before the switch, so an activity that is
                // running with a warning follows the same path as a plain running one.
                switch (e.InvolvedActivity.CurrentState.GetStateWithoutErrorOrWarning())
                {
                    case StatesEnum.Waiting:
                        // An empty target name is not tied to any view; TaskFullView takes the
                        // UserMatchingActivityViewModel from this command without checking the
                        // target.
                        commands.Enqueue(new Add
                        {
                            ActivityItemViewToAdd = GetItemViewModel(e.InvolvedActivity),
                            TargetViewName = string.Empty
                        });
                        break;
                    case StatesEnum.Running:
                        commands.Enqueue(visFullScanViewHidden);
                        commands.Enqueue(visDefaultViewVisible);
                        commands.Enqueue(updateCmd);
                        break;
                    case StatesEnum.Processing:
                        // While results are processed, both views are hidden; they reappear only
                        // on a later state change, such as Terminated for the submaster discovery
                        // activity or Completed for user matching.
                        commands.Enqueue(visFullScanViewHidden);
                        commands.Enqueue(visDefaultViewHidden);
                        break;
                    case StatesEnum.Terminated:
                        {
                            // Only the submaster discovery activity brings the default list back
                            // when it ends; other terminated activities just get an update.
                            if (e.InvolvedActivity.Name == "WiDupDiscoverySubmasters")
                            {
                                commands.Enqueue(visFullScanViewHidden);
                                commands.Enqueue(visDefaultViewVisible);
                            }
                            commands.Enqueue(updateCmd);
                        }
                        break;
                    case StatesEnum.Completed:
                        // This update has no target view name, unlike updateCmd, which is aimed at
                        // the default list view.
                        var updateFCmd = new Update();

                        if (e.InvolvedActivity != null)
                            updateFCmd.ActivityToUpdate = e.InvolvedActivity;
                        commands.Enqueue(updateFCmd);
                        // When user matching finishes, the default list is hidden, and the full
                        // found-module view opens only if user matching is not skipped; when it is
                        // skipped, the check after the loop shows the field candidate finder
                        // instead.
                        if (e.InvolvedActivity.Name == "WiDupUserMatching")
                        {
                            commands.Enqueue(visDefaultViewHidden);
                            if (!DiscoverTask.SkipUserMatchingActivity)
                                commands.Enqueue(visFullScanViewVisible);
                        }
                        break;
                    default:
                        var updateCmd2 = new Update();

                        if (e.InvolvedActivity != null)
                            updateCmd2.ActivityToUpdate = e.InvolvedActivity;
                        commands.Enqueue(updateCmd2);
                        break;
                }
            }


            foreach (var cmd in commands)
                NotifiyCommandToViews(cmd);
            // This runs after all queued commands have been sent, so the views have been updated
            // before the modal candidate dialog opens.
            if (DiscoverTask.SkipUserMatchingActivity && e.InvolvedActivity != null && e.InvolvedActivity.Name == "WiDupUserMatching" && e.InvolvedActivity.CurrentState == StatesEnum.Completed)
                ShowFieldCandidate();
        }

        public void ShowFieldCandidate()
        {
            // Without a module to pair there is nothing to match, and nothing is shown.
            if (ModuleToPair == null) return;
            if (!DiscoverTask.HasSomeMatch(ModuleToPair))
            {
                ConfigurationModel.Dialog.ShowDialogInfo(Keys.Controller.UserMessages.Infos.Discovery.NoModuleOfSameTypeFound);
                return;
            }
            // The lookup goes through the helper's OrphansDiscoveryController and its
            // DiscoverTask, not through this instance. A null result means the user cancelled the
            // dialog or no row was selected, and in that case the installation is left unchanged.
            DiscoveredItemViewModel discoveredItem = TaskWirelessOrphansDiscoveryControllerHelper.OrphansDiscoveryController.GetDiscoveredItem(ModuleToPair);

            if (discoveredItem != null)
            {
                TaskWirelessOrphansDiscoveryControllerHelper.OrphansDiscoveryController.DiscoverTask.BindDiscovered(discoveredItem.Discovered, ModuleToPair);
                CurrentInstallation.Update(ModuleToPair);
            }
        }

        private static Installation CurrentInstallation => Installation.GetInstance();
        private ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        /// <summary>
        /// ShowFieldCandidate reads this module; it must be set before user matching completes for
        /// the skip path to do anything.
        /// </summary>
        public IModule ModuleToPair
        {
            get; set;
        }

        public Model.Tasks.WirelessOrphansDiscovery.Task DiscoverTask
        {
            get
            {
                // This is null when the attached task is of another type.
                return _task as Model.Tasks.WirelessOrphansDiscovery.Task;
            }
        }

        /// <summary>
        /// Returns null when the task has no match for the module, or when the finder dialog is not
        /// confirmed. Otherwise it returns the row the user picked from the candidates the task
        /// reports for the module.
        /// </summary>
        public DiscoveredItemViewModel GetDiscoveredItem(IModule module)
        {
            DiscoveredItemViewModel selected = null;
            if (DiscoverTask.HasSomeMatch(module))
            {
                // The candidate window is built and shown on the UI thread, and the result is
                // written into the captured local variable.
                Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    List<DiscoveredItemViewModel> candidates = new List<DiscoveredItemViewModel>();
                    FinderMatchingDiscoveredWindow finder = new FinderMatchingDiscoveredWindow();
                    foreach (var discovered in DiscoverTask.GetCandidatesFor(module))
                    {
                        DiscoveredItemViewModel item = new DiscoveredItemViewModel(discovered);
                        candidates.Add(item);
                    }
                    finder.gridMatchingDiscoverdList.ItemsSource = candidates;
                    if (finder.ShowDialog().GetValueOrDefault())
                    {
                        selected = finder.SelectedRow;
                    }
                });
            }
            return selected;
        }

        internal void PerformFullScan()
        {
            // The full view is hidden and the default list is shown before the scan starts, so
            // progress appears in the list view.
            SetViewVisiblity("WIDUP_FULL_FOUND_MODULE_VIEW_NAME", Visibility.Hidden);
            SetViewVisiblity("WIDUP_Discovery_Default_List_View", Visibility.Visible);
            DiscoverTask.PerformFullScan();
        }

        public override void Resume()
        {
            // The task's state is set to Running before the base resume runs.
            _task.CurrentState = StatesEnum.Running;
            base.Resume();
        }
    }
}
