/*
 * Shows one signal function item as a WPF wizard step, with a header bound to the wizard view
 * model. OnBeforeShow attaches the header and signal editor, and OnBeforeHide detaches them.
 * Whether the step is involved is kept in the view model under SystemName.
 */
using System.Windows.Data;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.Functions.Pages
{
	/// <summary>
	/// Interaction logic for SharedSignalLink.xaml
	/// </summary>
	public partial class SharedSignalLink : WizardStepPage, IInvolveable
	{
		/// <summary>
		/// Chains to the header constructor first, so InitializeComponent has created uwpSignals
		/// before its options tab is collapsed.
		/// </summary>
		public SharedSignalLink(FunctionItemSignal fiSignal, BaseKey header, bool collapsable = false, bool collapsTabOptions = false) :
			this(header, collapsable)
		{
			FiSignal = fiSignal;
			AddFunctionItem(FiSignal);
			if (collapsTabOptions)
			{
				uwpSignals.optionsTab.Visibility = System.Windows.Visibility.Collapsed;
			}
		}
		public SharedSignalLink(BaseKey header, bool isCollapsable = false)
			: base()
		{
			InitializeComponent();
			UIStepName = header;
			IsCollapsable = isCollapsable;
		}

		private FunctionItemSignal FiSignal
		{
			get;
			set;
		}
		/// <summary>
		/// The cast throws InvalidCastException if the wizard's view model is not an
		/// FnViewModelBase.
		/// </summary>
		private FnViewModelBase WizardViewModel => (FnViewModelBase)IWizardViewModel;


		public bool IsInvolved
		{
			get
			{
				return WizardViewModel.IsInvolvedStepGet(SystemName);
			}
			set
			{
				WizardViewModel.IsInvolvedStepSet(SystemName, value);
			}
		}

		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = IWizardViewModel;
			uwpSignals.CurrentFunctionItem = FiSignal;
		}

		protected override void OnBeforeHide()
		{
			uwpHeader.DataContext = null;
			uwpSignals.CurrentFunctionItem = null;
		}

		public override void OnBeforeAdvancedHide()
		{
			FiSignal.Reset();
		}

		/// <summary>
		/// Detaches the editor from the item before dropping the reference and clearing the
		/// bindings.
		/// </summary>
		protected override void OnDispose()
		{
			uwpSignals.CurrentFunctionItem = null;
			FiSignal = null;
			BindingOperations.ClearAllBindings(uwpHeader);
			BindingOperations.ClearAllBindings(uwpSignals);
		}
	}
}
