/*
 * Opens the master project settings through WizardHelper.GetMasterProjectSettings, handing it
 * default(ApplicationData) rather than any current application data.
 */
using FENTATIA.Model.Installation;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class OpenMasterProjectSettingsCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public OpenMasterProjectSettingsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }


        public override void Execute(object parameter)
        {
            WizardHelper.GetMasterProjectSettings(default(ApplicationData));
        }
    }
}
