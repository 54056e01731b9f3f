/*
 * Starts the smoke alarm function wizard, variant 001, on the location last selected in the shared
 * context, using the common Fx availability rule.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class SmokeAlarmFxCommand : MainViewExecuteFxCommand
    {
        public SmokeAlarmFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionSmokeAlarm001(Context.LastSelectedLocation);
        }
    }
}
