/*
 * Runs WizardHelper.AddFunctionSwitch for Context.LastSelectedLocation while the ExecuteFx flag
 * allows it.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class SwitchFxCommand : MainViewExecuteFxCommand
    {
        public SwitchFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionSwitch(Context.LastSelectedLocation);
        }
    }
}
