/*
 * Starts the Mail001 function wizard for the last selected location. Unlike the other Fx commands
 * in this set, it also overrides the view-model flag with ExecuteMailFunctionFxCommand.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class MailFunctionFxCommand : MainViewExecuteFxCommand
    {
        public MailFunctionFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        protected override bool MainViewProperty => MainViewViewModel.ExecuteMailFunctionFxCommand;

        protected override string MainViewPropertyName => nameof(MainViewViewModel.ExecuteMailFunctionFxCommand);


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionMail001(Context.LastSelectedLocation);
        }
    }
}
