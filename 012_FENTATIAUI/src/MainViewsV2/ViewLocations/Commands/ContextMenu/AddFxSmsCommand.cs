/*
 * Opens the SMS function wizard for the last selected location, and, unlike the plain add
 * commands, ties the command to the view model's ExecuteFxSms flag through the two base overrides.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
	public class AddFxSmsCommand : LocationViewExecuteCommand
	{
        public AddFxSmsCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Skips the wizard when no location is selected.
            if (UcLocationViewModel.Context.LastSelectedLocation != null)
                WizardHelper.AddFunctionSms001(UcLocationViewModel.Context.LastSelectedLocation);
        }

        /// <summary>
        /// Hands the base class the current ExecuteFxSms value of the view model.
        /// </summary>
        protected override bool UcLocationViewModelProperty
        {
            get { return UcLocationViewModel.ExecuteFxSms; }
        }

        /// <summary>
        /// Names the same property via nameof, so a rename keeps this string matching the flag read
        /// above.
        /// </summary>
        protected override string UcLocationViewModelPropertyName
        {
            get { return nameof(UcLocationViewModel.ExecuteFxSms); }
        }
    }
}
