/*
 * Runs WizardHelper.AddFunctionProgram for Context.LastSelectedLocation while the ExecuteFx flag
 * allows it.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class ProgramFxCommand : MainViewExecuteFxCommand
    {
        public ProgramFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionProgram(Context.LastSelectedLocation);
        }
    }
}
