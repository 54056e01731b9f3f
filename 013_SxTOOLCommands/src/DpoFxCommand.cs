/*
 * Starts the Dpo001 function wizard for the location last selected in the context; the parameter
 * is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class DpoFxCommand : MainViewExecuteFxCommand
    {
        public DpoFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionDpo001(Context.LastSelectedLocation);
        }
    }
}
