/*
 * Starts the temperature zone function wizard, variant 001, for the location most recently
 * selected, read from the shared context at click time.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TemperatureZoneFxCommand: MainViewExecuteFxCommand
    {
        public TemperatureZoneFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTemperatureZone001(Context.LastSelectedLocation);
        }
    }
}
