/*
 * Starts the IntruderMain001 function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class IntruderMainFxCommand : MainViewExecuteFxCommand
    {
        public IntruderMainFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionIntruderMain001(Context.LastSelectedLocation);
        }
    }
}
