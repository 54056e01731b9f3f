/*
 * Wizard page where the user picks one of two controller types with radio buttons. On show it
 * binds the grid to the wizard's TemplateProjectSettingsViewModel and copies the two flags into
 * the buttons. On hide it writes the buttons back and unbinds, so the view model only changes when
 * the page is left.
 */
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.IO;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
	/// <summary>
	/// Interaction logic for Step110_CpyServerSettings.xaml
	/// </summary>
	public partial class Step110_CpyServerSettings : WizardStepPage
	{
		#region Constructors

		public Step110_CpyServerSettings()
		{
			this.InitializeComponent();

			this.IPageViewModel = new BaseWizardPageViewModel();
			// Placeholder; LocalizeComponent replaces it right after.
			this.UIStepName = new BaseStringKey("Cpy server");
			this.LocalizeComponent();

		}

		#endregion

		#region Properties

		private BaseWizardPageViewModel PageViewModel => this.IPageViewModel;
		/// <summary>
		/// Throws InvalidCastException if the wizard's view model is another type.
		/// </summary>
		private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel)this.IWizardViewModel;
		#endregion

		#region Methods


		protected override void OnBeforeShow()
		{
			this.GridMainCarParkSettings.DataContext = this.WizardViewModel;
			this.SetupTableData();
		}

		private void SetupTableData()
		{
			this.RbSbp2Web24.IsChecked = this.WizardViewModel.IsSbp2Web24Controller;
			this.RbSbp2Cpy24.IsChecked = this.WizardViewModel.IsSbp2Cpy24Controller;

		}

		protected override void OnBeforeHide()
		{
			this.SaveTableData();
			this.GridMainCarParkSettings.DataContext = null;
		}

		private void SaveTableData()
		{
			// GetValueOrDefault turns an unset radio button (null) into false.
			this.WizardViewModel.IsSbp2Web24Controller = this.RbSbp2Web24.IsChecked.GetValueOrDefault();
			this.WizardViewModel.IsSbp2Cpy24Controller = this.RbSbp2Cpy24.IsChecked.GetValueOrDefault();
		}

		private void LocalizeComponent()
		{
			this.UIStepName = UILabels.CarParkSettings.ToLocalizationKey();
			this.GrbBoxSxwebType.Header = UILabels.SxWebType.Localize();
			this.LblSbp2web24.Content = UILabels.IsSbp2web24Controller.Localize();
			this.LblSbp2Cpy24.Content = UILabels.IsSb2web24Controller.Localize();
		}

		#endregion
	}
}
