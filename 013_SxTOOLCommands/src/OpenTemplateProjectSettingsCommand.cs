/*
 * Opens the template project settings through WizardHelper.GetTemplateProjectSettings, handing it
 * default(ApplicationData) rather than any current application data.
 */
using FENTATIA.Model.Installation;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class OpenTemplateProjectSettingsCommand : MainViewExecuteNotLiveDataEnabledCommand
    {
        public OpenTemplateProjectSettingsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }


        public override void Execute(object parameter)
        {
            WizardHelper.GetTemplateProjectSettings(default(ApplicationData));
        }
    }
}
