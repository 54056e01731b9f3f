/*
 * Starts the cooling temperature-system function wizard, variant 001, for the location last
 * selected in the shared context; the parameter is not used.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class TempSysCoolFxCommand : MainViewExecuteFxCommand
    {
        public TempSysCoolFxCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionTemperatureSystemCool001(Context.LastSelectedLocation);
        }
    }
}
