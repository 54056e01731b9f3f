/*
 * A wizard page for a motion-detection item. On show, the header takes the wizard view model, the
 * signal panel takes the item, and the PIR grid binds to it. On hide, all three are cleared.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.Wizards.AddFunction.Light002
{
	/// <summary>
	/// Interaction logic for Step_Motion.xaml
	/// </summary>
	public partial class Step_Motion : WizardStepPage
	{
		public Step_Motion(FunctionItemSignalMotionDetection fiMotion, BaseKey header = null)
		{
			InitializeComponent();
			UIStepName = header ?? new BaseStringKey("Motion detectors");
			FIMotion = fiMotion;
			this.AddFunctionItem(FIMotion);
			IsCollapsable = true;
		}

		FunctionItemSignalMotionDetection FIMotion { get; set; }

		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = IWizardViewModel;

			uwpSignals.CurrentFunctionItem = FIMotion;

			grdAllowPir.DataContext = FIMotion;
		}

		protected override void OnBeforeHide()
		{
			uwpHeader.DataContext = null;

			uwpSignals.CurrentFunctionItem = null;

			grdAllowPir.DataContext = null;
		}

		/// <summary>
		/// Only an advanced hide resets the item; a normal hide keeps its values for the next show.
		/// </summary>
		public override void OnBeforeAdvancedHide()
		{
			FIMotion.Reset();
		}
		protected override void OnDispose()
		{
			base.OnDispose();

			uwpHeader.DataContext = null;
			uwpSignals.CurrentFunctionItem = null;
			grdAllowPir.DataContext = null;

			// Disposal also removes the bindings that hide leaves in place.
			BindingOperations.ClearAllBindings(uwpHeader);
			BindingOperations.ClearAllBindings(uwpSignals);
			BindingOperations.ClearAllBindings(grdAllowPir);

			FIMotion = null;
		}
	}
}
