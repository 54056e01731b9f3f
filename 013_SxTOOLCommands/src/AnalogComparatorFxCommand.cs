/*
 * Runs WizardHelper.AddFunctionAnalogComparator001 for Context.LastSelectedLocation, enabled
 * through the ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class AnalogComparatorFxCommand : MainViewExecuteFxCommand
    {
        public AnalogComparatorFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionAnalogComparator001(Context.LastSelectedLocation);
        }
    }
}
