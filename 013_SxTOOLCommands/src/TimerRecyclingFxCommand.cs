/*
 * Adds a timer function through wizard variant 002, passing the location last selected in the
 * shared context when the command runs.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TimerRecyclingFxCommand : MainViewExecuteFxCommand
    {
        public TimerRecyclingFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTimer002(Context.LastSelectedLocation);
        }
    }
}
