/*
 * Starts the Light005 function wizard for the location last selected in the context; the command
 * parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class LightConstFxCommand : MainViewExecuteFxCommand
    {
        public LightConstFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionLight005(Context.LastSelectedLocation);
        }
    }
}
