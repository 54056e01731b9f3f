/*
 * Runs WizardHelper.AddFunctionFastDisplay001 for Context.LastSelectedLocation, enabled through
 * the ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class FastDisplayFxCommand : MainViewExecuteFxCommand
    {
        public FastDisplayFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionFastDisplay001(Context.LastSelectedLocation);
        }
    }
}
