/*
 * Checks that the analog output's action ids equal those of the digital and multistate outputs for
 * force, disable and refresh, so one id sent by a detail panel lands on the same command in each
 * family. It also checks that the digital and analog web API action maps list the same command
 * names in the same order.
 */
using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The outputs' action tables against what the detail panels send.
    public class FunctionActionTableTests
    {
        [Fact]
        public void TheOutputsDetailPanelsSendTheAnalogOutputsIdsSoTheyLandOnTheSameCommand()
        {
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A05_ForceOnOff, (int)DctOutputAnalogEnum.Action.ToggleForceControl);
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A09_DisableOnOff, (int)DctOutputAnalogEnum.Action.ToggleDisable);
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A11_Refresh, (int)DctOutputAnalogEnum.Action.RequestReloadDataFromDevice);
            Assert.Equal((int)DctOutputMultistateEnum.ActionEnum.A11_Refresh, (int)DctOutputAnalogEnum.Action.CmdRefreshValue);

            // Each web API entry is cut at '|', and only the part before it is compared, entry by
            // entry.
            var digital = DctOutputDigitalEnum.GetMapActionWebApi().Select(c => c.Split('|')[0]);
            Assert.Equal(digital, DctOutputAnalogEnum.GetMapActionWebApi().Select(c => c.Split('|')[0]));
            // A command with action 9 takes its label from the analog action map at 9, not from
            // the first argument 0.
            Assert.Equal(DctOutputAnalogEnum.GetMapAction()[9], DctOutputAnalogEnum.GetActionString(0, new ActionWithArgument(9, 0)));
        }
    }
}
