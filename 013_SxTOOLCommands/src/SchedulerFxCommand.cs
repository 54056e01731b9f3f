/*
 * Starts the scheduler function wizard, variant 001, for the location last selected in the shared
 * context.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class SchedulerFxCommand : MainViewExecuteFxCommand
    {
        public SchedulerFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionScheduler001(Context.LastSelectedLocation);
        }
    }
}
