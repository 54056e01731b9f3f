/*
 * Starts the IntruderSecondary002 function wizard for the location last selected in the context;
 * the command parameter is not used.
 */
using FENTATIA.Model.Installation;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class IntruderSecondaryFxCommand : MainViewExecuteFxCommand
    {
        public IntruderSecondaryFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionIntruderSecondary002(Context.LastSelectedLocation);
        }
    }
}
