/*
 * Runs WizardHelper.AddFunctionAstronomicalClock for Context.LastSelectedLocation, enabled through
 * the ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class AstronomicalClockFxCommand : MainViewExecuteFxCommand
    {
        public AstronomicalClockFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionAstronomicalClock(Context.LastSelectedLocation);
        }
    }
}
