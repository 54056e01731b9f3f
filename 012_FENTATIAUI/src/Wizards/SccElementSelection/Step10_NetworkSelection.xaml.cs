using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.SccElementSelection
{
	public partial class Step10_NetworkSelection : WizardStepPage
	{
		#region constructor
		public Step10_NetworkSelection(BaseKey uiStepName)
		:base()
		{
			InitializeComponent();

			base.UIStepName = uiStepName;
		}
		#endregion


		#region local properties
		// HERE YOU NEED TO DECLARE THE SPECIFIC ViewModel 
		// This ViewModel must contain all relevant input arguments 
		// YOU DERIVE FROM WIZARDSTEPPAGE 
		// THE ViewModel HAS MULTIPLE WIZARDSTEPS, WHERE EACH STEP 
		// HAS ITS OWN DATA piece to manange:  input, result and error messages

		private SccElementSelectionViewModel ViewModel => IWizardViewModel as SccElementSelectionViewModel;
		#endregion


		#region overrides
		/// <summary>
		/// Captions are set here in code, since the controls declare none in markup.
		/// </summary>
		protected override void OnLocalizePage()
		{
			rbBusInternal.YesCaption   = UILabels.InternalBus.Localize();
			rbBus1.YesCaption          = UILabels.Bus1.Localize();
			rbBus2.YesCaption          = UILabels.Bus2.Localize();
			rbBus3.YesCaption          = UILabels.Bus3.Localize();
		}


		/// <summary>
		/// Visibility is read from the flags each time the page is shown, so a bus not in the file
		/// has its control collapsed rather than disabled.
		/// </summary>
		protected override void OnBeforeShow() 
		{
			rbBusInternal.Visibility = ViewModel.Bus0Selectable ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
			rbBus1.Visibility        = ViewModel.Bus1Selectable ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
			rbBus2.Visibility        = ViewModel.Bus2Selectable ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
			rbBus3.Visibility        = ViewModel.Bus3Selectable ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
		}


		protected override void OnBeforeHide()
		{ }
		#endregion
	}
}
