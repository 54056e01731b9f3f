/*
 * Runs WizardHelper.AddFunctionCounter001 for Context.LastSelectedLocation while the ExecuteFx
 * flag allows it.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class CounterFxCommand : MainViewExecuteFxCommand
    {
        public CounterFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionCounter001(Context.LastSelectedLocation);
        }
    }
}
