/*
 * Starts the RollerblindNoTilt002 function wizard for the location last selected in the context;
 * the command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class RollerblindNoTiltFxCommand : MainViewExecuteFxCommand
    {
        public RollerblindNoTiltFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionRollerblindNoTilt002(Context.LastSelectedLocation);
        }
    }
}
