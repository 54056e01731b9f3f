/*
 * Keeps one static wireless-orphans discovery controller shared by two entry points.
 * ShowFieldCandidates pairs a specific module, and ShowDialog opens the general discovery. The
 * first call to either creates the controller through TasksFactory and shows its dialog. Later
 * calls reuse it: ShowFieldCandidates matches and binds the module directly, and ShowDialog
 * resumes. The entry used sets SkipUserMatchingActivity and ModuleToPair on the shared controller.
 */
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Tasks.WirelessOrphansDiscovery;

namespace FENTATIA.UI.Helpers
{
    public class TaskWirelessOrphansDiscoveryControllerHelper
    {
        private static TaskController _tOrphansDiscoveryCtrl;
        public static TaskController OrphansDiscoveryController
        {
            get
            {
                return _tOrphansDiscoveryCtrl;
            }
            set
            {
                _tOrphansDiscoveryCtrl = value;
            }
        }
        /// <summary>
        /// Returns false and shows an informational dialog when no controller exists yet. It never
        /// creates one, so the result stays false until ShowFieldCandidates or ShowDialog has run.
        /// </summary>
        public static bool IsDiscoveryTaskAvailable
        {
            get
            {
                bool returnValue = true;
                if (_tOrphansDiscoveryCtrl == null)
                {
                    returnValue = false;
                    SetupDiscoveryController();
                }
                return returnValue;
            }
        }

        private static void SetupDiscoveryController()
        {
            if (OrphansDiscoveryController != null)
            {
                OrphansDiscoveryController.ModuleToPair = null;
            }
            ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Controller.UserMessages.Infos.Discovery.CantExecuteCmdWhileDiscoveryIsRunning);
        }

        internal static void ShowFieldCandidates(IModule module)
        {
            if (OrphansDiscoveryController == null)
            {
                OrphansDiscoveryController = TasksFactory.GetTaskWirelessOrphansDiscovery() as TaskController;
                OrphansDiscoveryController.ModuleToPair = module;
                OrphansDiscoveryController.DiscoverTask.SkipUserMatchingActivity = true;
                OrphansDiscoveryController.ShowDialog();
            }
            else
            {
                OrphansDiscoveryController.ModuleToPair = module;
                // With a controller already present, no dialog opens; the module is matched and
                // bound immediately.
                ShowFieldCandidate(OrphansDiscoveryController.ModuleToPair);
            }
        }

        private static void ShowFieldCandidate(IModule module)
        {
            if (module == null)
            {
                return;
            }

            // If no discovered item has the module's type, the user is informed and nothing is
            // bound.
            if(!OrphansDiscoveryController.DiscoverTask.HasSomeMatch(module))
            {
                ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Controller.UserMessages.Infos.Discovery.NoModuleOfSameTypeFound);
                return;
            }

            DiscoveredItemViewModel discoveredItemViewModel = OrphansDiscoveryController.GetDiscoveredItem(module);

            if (discoveredItemViewModel != null)
            {
                // Binds the discovered device to the module first, then updates that module in the
                // shared Installation. A null item from the controller skips both steps.
                OrphansDiscoveryController.DiscoverTask.BindDiscovered(discoveredItemViewModel.Discovered, module);
                CurrentInstallation.Update(module, null);
            }
        }

        static Installation CurrentInstallation
        {
            get
            {
                return Installation.GetInstance();
            }

        }

        public static void ShowDialog()
        {
            if (OrphansDiscoveryController == null)
            {
                OrphansDiscoveryController = TasksFactory.GetTaskWirelessOrphansDiscovery() as TaskController;
                OrphansDiscoveryController.DiscoverTask.SkipUserMatchingActivity = false;
                OrphansDiscoveryController.ModuleToPair = null;
                OrphansDiscoveryController.ShowDialog();

            }
            else
            {
                OrphansDiscoveryController.DiscoverTask.SkipUserMatchingActivity = false;
                OrphansDiscoveryController.ModuleToPair = null;
                // Clears any pending module and switches user matching back on, then reuses the
                // existing controller through Resume instead of building a new one.
                OrphansDiscoveryController.Resume();
            }
        }
    }
}
