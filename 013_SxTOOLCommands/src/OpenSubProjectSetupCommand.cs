/*
 * Opens the current sub-project settings through WizardHelper.GetCurrentProjectSettings, handing
 * it default(ApplicationData) rather than any current data.
 */
using FENTATIA.Model.Installation;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class OpenSubProjectSetupCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public OpenSubProjectSetupCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }


        public override void Execute(object parameter)
        {
            WizardHelper.GetCurrentProjectSettings(default(ApplicationData));
        }
    }
}
