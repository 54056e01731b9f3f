/*
 * Starts the Indicator001 function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class IndicatorFxCommand : MainViewExecuteFxCommand
    {
        public IndicatorFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {

        }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionIndicator001(Context.LastSelectedLocation);
        }
    }
}
