/*
 * Starts the IntruderSiren001 function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class IntruderSirenFxCommand : MainViewExecuteFxCommand
    {
        public IntruderSirenFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionIntruderSiren001(Context.LastSelectedLocation);
        }
    }
}
