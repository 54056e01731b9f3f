/*
 * Starts the Light002 on/off function wizard for the location last selected in the context; the
 * command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class LightOnOffFxCommand : MainViewExecuteFxCommand
    {
        public LightOnOffFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionLight002(Context.LastSelectedLocation);
        }
    }
}
