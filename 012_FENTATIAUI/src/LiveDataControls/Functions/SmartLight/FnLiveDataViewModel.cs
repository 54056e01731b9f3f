using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight
{
	/// <summary>
	/// Live data of one smart-light function: the function it is bound to, the edit command and
	/// the live command panel that the header button shows or hides.
	/// </summary>
	public class FnLiveDataViewModel : LiveDataViewModelBase
	{
		private FnSmartLight _modelFx;

		public FnLiveDataViewModel()
		{
			LiveCommanadPanelVisibility = Visibility.Collapsed;
			Edit = new EditCommand(this);
			ShowHideLiveCommandPanel = new ShowHideLiveCommandPanelCommand(this);
		}

		public EditCommand Edit { get; }

		public ShowHideLiveCommandPanelCommand ShowHideLiveCommandPanel { get; }

		#region FX Model Interface
		public int GetFxModelId()
		{
			return _modelFx?.RawFunction.UId ?? 0;
		}

		/// <summary>
		/// An id that is not a smart-light function leaves no model; live updates are then ignored.
		/// </summary>
		protected override void GetModel(int id)
		{
			_modelFx = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(Model.Installation.Installation.GetInstance()[id] as IFunction) as FnSmartLight;
			IsLiveDataEnabled = _modelFx != null;
		}

		protected override void OnInstallationChanged(Model.Installation.Events.InstallationChanged installationChanged)
		{
		}

		protected override void OnNotifyLiveData(LiveDataOptionBaseEvent liveDataEvent)
		{
		}
		#endregion

		bool _isLiveDataEnabled;
		public bool IsLiveDataEnabled
		{
			get { return _isLiveDataEnabled; }
			set
			{
				if (_isLiveDataEnabled == value) { return; }
				_isLiveDataEnabled = value;
				OnPropertyChanged(nameof(IsLiveDataEnabled));
			}
		}

		Visibility _liveCommanadPanelVisibility;
		public Visibility LiveCommanadPanelVisibility
		{
			get { return _liveCommanadPanelVisibility; }
			set
			{
				if (_liveCommanadPanelVisibility == value) { return; }
				_liveCommanadPanelVisibility = value;
				OnPropertyChanged(nameof(LiveCommanadPanelVisibility));
			}
		}
	}
}
