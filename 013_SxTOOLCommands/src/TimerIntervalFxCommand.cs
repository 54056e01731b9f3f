/*
 * Starts timer function wizard variant 003 for the location last selected in the shared context,
 * ignoring the command parameter.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TimerIntervalFxCommand : MainViewExecuteFxCommand
    {
        public TimerIntervalFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTimer003(Context.LastSelectedLocation);
        }
    }
}
