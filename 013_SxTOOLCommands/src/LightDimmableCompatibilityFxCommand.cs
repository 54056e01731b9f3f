/*
 * Starts the Light014 compatibility function wizard for the location last selected in the context;
 * the command parameter is ignored.
 */
using FENTATIA.UI.Wizards;

namespace SxTOOL.Commands
{
    internal class LightDimmableCompatibilityFxCommand : MainViewExecuteFxCommand
    {
        public LightDimmableCompatibilityFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            WizardHelper.AddFunctionLight014(Context.LastSelectedLocation);
        }
    }
}
