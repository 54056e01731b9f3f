/*
 * Starts the Light004 dimmable function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class LightDimmableFxCommand : MainViewExecuteFxCommand
    {
        public LightDimmableFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionLight004(Context.LastSelectedLocation);
        }
    }
}
