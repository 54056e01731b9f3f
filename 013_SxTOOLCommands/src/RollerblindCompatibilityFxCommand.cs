/*
 * Starts the Rollerblind010 compatibility function wizard for the location last selected in the
 * context; the parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class RollerblindCompatibilityFxCommand : MainViewExecuteFxCommand
    {
        public RollerblindCompatibilityFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionRollerblind010(Context.LastSelectedLocation);
        }
    }
}
