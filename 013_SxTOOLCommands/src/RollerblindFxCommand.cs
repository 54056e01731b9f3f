/*
 * Starts the Rollerblind001 function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class RollerblindFxCommand : MainViewExecuteFxCommand
    {
        public RollerblindFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionRollerblind001(Context.LastSelectedLocation);
        }
    }
}
