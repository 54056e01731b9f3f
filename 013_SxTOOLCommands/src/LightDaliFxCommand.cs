/*
 * Runs WizardHelper.AddFunctionSmartLight for Context.LastSelectedLocation, enabled through the
 * ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class LightDaliFxCommand : MainViewExecuteFxCommand
    {
        public LightDaliFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionSmartLight(Context.LastSelectedLocation);
        }
    }
}
