using System.Linq;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.SharedSteps.CurrentLocationV2;

namespace FENTATIA.UI.Wizards.Functions.Pages
{
	/// <summary>
	/// The location step of the function wizards: the installation's locations as a tree, with the
	/// function's location (FnViewModelBase.CurrentFxLocation) selected. Leaving the step keeps the
	/// chosen location, unless it is a lane or a line, where no function goes.
	/// </summary>
	public partial class SharedCurrentLocation : WizardStepPage, IInvolveable
	{
		public SharedCurrentLocation(BaseKey header)
		{
			InitializeComponent();
			UIStepName = header;
			IsCollapsable = true;
			SystemName = "StepCurrentLocation";
		}

		private FnViewModelBase WizardViewModel => (FnViewModelBase)IWizardViewModel;

		public bool IsInvolved
		{
			get { return WizardViewModel.IsInvolvedStepGet(SystemName); }
			set { WizardViewModel.IsInvolvedStepSet(SystemName, value); }
		}

		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = IWizardViewModel;
			ucCurrentLocation.DataContext = new CurrentLocationViewModel();
			ucCurrentLocation.ViewModel.PopolateTreeView();
			if (WizardViewModel.CurrentFxLocation != null)
				ucCurrentLocation.SelectNode(WizardViewModel.CurrentFxLocation.UId);
		}

		protected override void OnBeforeHide()
		{
			ILocation loc = Installation.GetInstance().AllLocations.FirstOrDefault(p => p.UId == ucCurrentLocation.ViewModel.GetSelectedLocation());
			if (loc != null && !loc.IsLaneLocation() && !loc.IsLineLocation())
				WizardViewModel.CurrentFxLocation = loc;

			uwpHeader.DataContext = null;
			ucCurrentLocation.DataContext = null;
		}
	}
}
