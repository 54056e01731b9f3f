/*
 * Starts the wizard that adds a digital thermostat function, variant 010. It passes
 * Context.LastSelectedLocation as that value stands when the user clicks.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class DigitalThermostatCompatibilityFxCommand : MainViewExecuteFxCommand
    {
        public DigitalThermostatCompatibilityFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionDigitalThermostat010(Context.LastSelectedLocation);
        }
    }
}
