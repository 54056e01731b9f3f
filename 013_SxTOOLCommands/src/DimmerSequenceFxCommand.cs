/*
 * Runs WizardHelper.AddFunctionDimmerSequence001 for Context.LastSelectedLocation, enabled through
 * the ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class DimmerSequenceFxCommand : MainViewExecuteFxCommand
    {
        public DimmerSequenceFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionDimmerSequence001(Context.LastSelectedLocation);
        }
    }
}
