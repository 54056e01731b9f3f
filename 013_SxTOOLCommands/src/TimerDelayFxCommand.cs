/*
 * Starts timer function wizard variant 001 for the location last selected in the shared context.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TimerDelayFxCommand : MainViewExecuteFxCommand
    {
        public TimerDelayFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTimer001(Context.LastSelectedLocation);
        }
    }
}
