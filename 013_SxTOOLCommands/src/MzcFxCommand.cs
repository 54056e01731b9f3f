/*
 * Starts the Mzc001 function wizard for the location last selected in the context; the parameter
 * is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class MzcFxCommand : MainViewExecuteFxCommand
    {
        public MzcFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionMzc001(Context.LastSelectedLocation);
        }
    }
}
