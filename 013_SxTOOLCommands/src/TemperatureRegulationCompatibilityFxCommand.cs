/*
 * Starts the temperature regulation wizard, variant 010, for Context.LastSelectedLocation.
 * Availability follows the common MainViewExecuteFxCommand rule shared by the function wizards.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TemperatureRegulationCompatibilityFxCommand : MainViewExecuteFxCommand
    {
        public TemperatureRegulationCompatibilityFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddTemperatureRegulation010(Context.LastSelectedLocation);
        }
    }
}
