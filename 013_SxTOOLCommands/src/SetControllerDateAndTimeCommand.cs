/*
 * Launches the wizard that sets the controller's date and time, enabled by the main view model's
 * ExecuteSetControllerDateAndTimeCommand flag.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class SetControllerDateAndTimeCommand : MainViewCommand
    {
        public SetControllerDateAndTimeCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get
            {
                return this.MainViewViewModel.ExecuteSetControllerDateAndTimeCommand;
            }
        }

        protected override string MainViewPropertyName
        {
            get
            {
                return "ExecuteSetControllerDateAndTimeCommand";
            }
        }
        public override void Execute(object parameter)
        {
            // Called with null, so no location from the context reaches the wizard.
            WizardHelper.SetControllerDateAndTime(null);
        }
    }
}
