/*
 * Runs WizardHelper.AddFunctionModbusTcpOutputBridge001 for Context.LastSelectedLocation, enabled
 * through the ExecuteFx flag in the base class.
 */
using System;
using FENTATIA.Model.Controller;
using FENTATIA.UI.Wizards;
namespace SxTOOL.Commands
{
    internal class ModbusTcpOutputBridgeFxCommand : MainViewExecuteFxCommand
    {
        public ModbusTcpOutputBridgeFxCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            WizardHelper.AddFunctionModbusTcpOutputBridge001(Context.LastSelectedLocation);
        }
    }
}
