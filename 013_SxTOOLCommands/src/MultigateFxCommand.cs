/*
 * Starts the Multigate001 function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class MultigateFxCommand : MainViewExecuteFxCommand
    {
        public MultigateFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionMultigate001(Context.LastSelectedLocation);
        }
    }
}
