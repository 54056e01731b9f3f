using System.Collections.Generic;

using FENTATIA.UI.Wizards.AddFunction.Counter001;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization.Keys;



namespace FENTATIA.UI.Wizards.AddFunction.Dpo001
{
	/// <summary>
	/// Interaktionslogik für SignalLinkFirstSecond.xaml
	/// </summary>
	public partial class SignalLinkFirstSecond : FENTATIA.UI.Core.Wizards.WizardStepPage
	{
		/// <summary>
		/// Chains to the header constructor first, so InitializeComponent has created
		/// UwpSignalsFirstSecond before SetTitle is called on it.
		/// </summary>
		public SignalLinkFirstSecond(FunctionItemSignal fiSignalFirst, FunctionItemSignal fiSignalSecond, BaseKey header, string firstTitle, string secondTitle, bool collapsable = false)
			: this(header, collapsable)
		{
			FiSignalFirst = fiSignalFirst;
			AddFunctionItem(fiSignalFirst);

			FiSignalSecond = fiSignalSecond;
			AddFunctionItem(fiSignalSecond);
			UwpSignalsFirstSecond.SetTitle(firstTitle, secondTitle);
		}

		/// <summary>
		/// Builds only the page and header. The two signal items stay unset unless the other
		/// constructor assigns them.
		/// </summary>
		public SignalLinkFirstSecond(BaseKey header, bool isCollapsable = false)
		{
			InitializeComponent();
			UIStepName = header;
			IsCollapsable = isCollapsable;
		}

		FunctionItemSignal FiSignalFirst { get; set; }

		FunctionItemSignal FiSignalSecond { get; set; }

		/// <summary>
		/// Binds each grid to its signal item and gives each grid new module id lists, so ids
		/// gathered during an earlier show are not kept.
		/// </summary>
		protected override void OnBeforeShow()
		{
			UwpHeader.DataContext = this.IWizardViewModel;

			UwpSignalsFirstSecond.GrdSignalsFirst.ViewModel.BindGridViewModel(FiSignalFirst, false);
			UwpSignalsFirstSecond.ModuleIdToCheckFirst = new List<int>();
			UwpSignalsFirstSecond.ModuleIdToCheckFirst.Clear();

			UwpSignalsFirstSecond.GrdSignalsSecond.ViewModel.BindGridViewModel(FiSignalSecond, false);
			UwpSignalsFirstSecond.ModuleIdToCheckSecond = new List<int>();
			UwpSignalsFirstSecond.ModuleIdToCheckSecond.Clear();
		}

		/// <summary>
		/// Unbinds both grids, which pairs with the binding done in OnBeforeShow.
		/// </summary>
		protected override void OnBeforeHide()
		{
			UwpHeader.DataContext = null;

			UwpSignalsFirstSecond.GrdSignalsFirst.ViewModel.UnBindGridViewModel();
			UwpSignalsFirstSecond.GrdSignalsSecond.ViewModel.UnBindGridViewModel();
		}

		public override void OnBeforeAdvancedHide()
		{
			// Both signal items are reset together, so neither keeps a selection after the
			// advanced hide.
			FiSignalFirst.Reset();
			FiSignalSecond.Reset();
		}

		/// <summary>
		/// Drops the item references and clears all bindings on the header and signal controls when
		/// the page is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			FiSignalFirst = null;
			FiSignalSecond = null;

			System.Windows.Data.BindingOperations.ClearAllBindings(this.UwpHeader);
			System.Windows.Data.BindingOperations.ClearAllBindings(this.UwpSignalsFirstSecond);
		}

	}
}
