/*
 * Starts the heating temperature-system wizard, variant 002 rather than 001, for the location last
 * selected in the shared context.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TempSysHeatFxCommand : MainViewExecuteFxCommand
    {
        public TempSysHeatFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTemperatureSystemHeat002(Context.LastSelectedLocation);
        }
    }
}
