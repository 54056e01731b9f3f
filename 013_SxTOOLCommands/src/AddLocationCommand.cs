/*
 * Opens the WizardHelper.AddLocation wizard, passing it the location last selected in the context.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class AddLocationCommand : MainViewCommand
    {
        public AddLocationCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteAddLocationCommand;
        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteAddLocationCommand);


        public override void Execute(object parameter)
        {
            // The command parameter is not used; the wizard works only from the selected location.
            WizardHelper.AddLocation(Context.LastSelectedLocation);
        }
    }
}
