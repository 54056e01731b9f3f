/*
 * Runs WizardHelper.AddFunctionCarHeating001 for Context.LastSelectedLocation, enabled through the
 * ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class CarHeatingFxCommand : MainViewExecuteFxCommand
    {
        public CarHeatingFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionCarHeating001(Context.LastSelectedLocation);
        }
    }
}
