/*
 * Keeps one shared modules-discovery task controller in a static field and routes UI requests to
 * it. ShowDialog and ShowFieldCandidates create the controller through the tasks factory on first
 * use and open its dialog. Later calls reuse it, setting ModuleToPair and then resuming it or
 * showing field candidates.
 */
namespace FENTATIA.UI.Helpers
{
	using FENTATIA.UI.Tasks.ModulesDiscovery;
	using FENTATIA.UI.Tasks;
	using FENTATIA.Model.Interfaces;
	using FENTATIA.Model.Configurations;
	using FENTATIA.Localization;
	using Keys = FENTATIA.Localization.Keys;

	public class TaskModulesDiscoveryControllerHelper
	{
		private static FENTATIA.UI.Tasks.ModulesDiscovery.TaskController _tDiscoveryCtrl;
		public static FENTATIA.UI.Tasks.ModulesDiscovery.TaskController DiscoveryController
		{
			get
			{
				return _tDiscoveryCtrl;
			}
			set
			{
				_tDiscoveryCtrl = value;
			}
		}

		/// <summary>
		/// A getter with a side effect: when no controller is set, it returns false and also shows
		/// an informational dialog.
		/// </summary>
		public static bool IsDiscoveryTaskAvailable
		{
			get
			{
				bool ret = true;
				if (_tDiscoveryCtrl == null)
				{
					ret = false;
					SetupDiscoveryController();
				}
				return ret;
			}
		}

		private static void SetupDiscoveryController()
		{
			if (DiscoveryController != null)
			{
				DiscoveryController.ModuleToPair = null;
			}
			// The dialog's result is discarded, so the caller gets no answer from it.
			_ = ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Controller.UserMessages.Infos.Discovery.CantExecuteCmdWhileDiscoveryIsRunning, DialogChoices.YesNo);
		}

		internal static void ShowFieldCandidates(IModule module)
		{
			if (DiscoveryController == null)
			{
				DiscoveryController = TasksFactory.GetTaskModulesDiscovery(false) as FENTATIA.UI.Tasks.ModulesDiscovery.TaskController;
				// The field-candidate path skips user matching, while ShowDialog clears this flag.
				DiscoveryController.DiscoverTask.SkipUserMatchingActivity = true;
				DiscoveryController.ModuleToPair = module;
				DiscoveryController.ShowDialog();
				return;
			}
			DiscoveryController.ModuleToPair = module;
			DiscoveryController.ShowFieldCandidate();
		}

		public static void ShowDialog()
		{


#pragma warning disable CS4014 // Since this call is not awaited, execution of the current method continues before the call is completed
			if (DiscoveryController == null)
			{

				DiscoveryController = TasksFactory.GetTaskModulesDiscovery(false) as FENTATIA.UI.Tasks.ModulesDiscovery.TaskController;
				DiscoveryController.DiscoverTask.SkipUserMatchingActivity = false;
				DiscoveryController.ModuleToPair = null;
				DiscoveryController.ShowDialog();
				return;
			}
			DiscoveryController.ModuleToPair = null;
			// Reset because a controller first created by ShowFieldCandidates still has this flag
			// set to true.
			DiscoveryController.DiscoverTask.SkipUserMatchingActivity = false;
			// Not awaited, so this method returns before resuming completes.
			DiscoveryController.Resume();
#pragma warning restore CS4014 // Since this call is not awaited, execution of the current method continues before the call is completed
		}
	}

}
