/*
 * Wizard page for the Dpo001 settings item. The item is registered when the page is built, bound
 * to the content panel on show, unbound on hide, and reset on advanced hide.
 */
using FENTATIA.UI.Wizards.AddFunction.Dpo001;
using FENTATIA.UI.Wizards.AddFunction.Counter001;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;



namespace FENTATIA.UI.Wizards.AddFunction.Dpo001
{
	/// <summary>
	/// Interaktionslogik für Step_Options.xaml
	/// </summary>
	public partial class Step_Options : FENTATIA.UI.Core.Wizards.WizardStepPage
	{
		public Step_Options(FunctionItemDpoSettings fiDpoSettings, BaseKey header)
		{
			InitializeComponent();
			this.UIStepName = header;

			FiDpoSettings = fiDpoSettings;
			AddFunctionItem(FiDpoSettings);
		}

		FunctionItemDpoSettings FiDpoSettings { get; set; }

		/// <summary>
		/// Empty override, so this page adds no localization work of its own.
		/// </summary>
		protected override void OnLocalizePage()
		{
		}

		public override void OnBeforeAdvancedHide()
		{
			FiDpoSettings.Reset();
		}

		protected override void OnBeforeShow()
		{
			UwpHeader.DataContext = IWizardViewModel;
			StkContent.DataContext = FiDpoSettings;
		}

		protected override void OnBeforeHide()
		{
			// Clearing the content first and then the header reverses the order used in
			// OnBeforeShow.
			StkContent.DataContext = null;
			UwpHeader.DataContext = null;
		}

	}
}
