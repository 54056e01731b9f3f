using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The action, flag and lamp tables of the functions against what the detail panels send, the
    // action panels read and 017's web API notes give.
    public class FunctionActionTableTests
    {
        [Fact]
        public void TheOutputsDetailPanelsSendTheAnalogOutputsIdsSoTheyLandOnTheSameCommand()
        {
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A05_ForceOnOff, (int)DctOutputAnalogEnum.Action.ToggleForceControl);
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A09_DisableOnOff, (int)DctOutputAnalogEnum.Action.ToggleDisable);
            Assert.Equal((int)DctOutputDigitalEnum.ActionEnum.A11_Refresh, (int)DctOutputAnalogEnum.Action.RequestReloadDataFromDevice);
            Assert.Equal((int)DctOutputMultistateEnum.ActionEnum.A11_Refresh, (int)DctOutputAnalogEnum.Action.CmdRefreshValue);

            var digital = DctOutputDigitalEnum.GetMapActionWebApi().Select(c => c.Split('|')[0]);
            Assert.Equal(digital, DctOutputAnalogEnum.GetMapActionWebApi().Select(c => c.Split('|')[0]));
            Assert.Equal(DctOutputAnalogEnum.GetMapAction()[9], DctOutputAnalogEnum.GetActionString(0, new ActionWithArgument(9, 0)));
        }

        [Fact]
        public void ComparatorModesFollowTheNotesModeTableAndInvalidInputIsFlagBitSeven()
        {
            // Mode 2 is above with the low level as hysteresis, mode 3 below with a percentage.
            var map = ComparatorEnum.GetMapAction();
            Assert.Equal(Enumerable.Range(0, 8), map.Keys);
            Assert.Equal(map[(int)ComparatorEnum.Action.AboveHystLowTh], ComparatorEnum.GetActionString(2));
            Assert.Equal(map[(int)ComparatorEnum.Action.BelowLowThreashold], ComparatorEnum.GetActionString(3));
            Assert.Equal("AboveHystLow", ComparatorEnum.GetMapActionWebApi()[1]);
            Assert.Equal(ComparatorEnum.Action.AboveHystLowTh, ComparatorEnum.Action.RESET_LOW);

            Assert.Equal(1 << 7, ComparatorEnum.GetMapFlag().Keys.Max());
            Assert.Equal("8", ComparatorEnum.GetFlagString(8));
        }

        [Fact]
        public void TheHourCountersValueActionIsFiveAsTheArgumentPanelReadsIt()
        {
            var map = HourCounterEnum.GetMapAction(HourCounterEnum.ForTest);
            Assert.Equal(Enumerable.Range(0, 6), map.Keys);
            Assert.Equal(map[5], HourCounterEnum.GetActionString(0, new ActionWithArgument((int)HourCounterEnum.Action.SetTime, 12)));
            Assert.Equal("SetTime|{\"val\": <value>}", HourCounterEnum.GetMapActionWebApi()[4]);
        }

        [Fact]
        public void CounterCommandsCarryTheirValueAsValUnderTheNotesNames()
        {
            var api = CounterEnum.GetMapActionWebApi();
            Assert.Equal("Increase|{\"val\": <value>}", api[(int)CounterEnum.Action.Add1_2_3 - 1]);
            Assert.Equal("Decrease|{\"val\": <value>}", api[(int)CounterEnum.Action.Sub1_2_3 - 1]);
            Assert.StartsWith("SetValue|", api[(int)CounterEnum.Action.Set - 1]);
        }

        [Fact]
        public void TheZoneLampIsOneToFiveAsTheNotesGiveIt()
        {
            Assert.Equal(Enumerable.Range(1, 5), IntruderZoneEnum.GetMapStateLamp().Keys);
            Assert.Contains("Armed", IntruderZoneEnum.GetLampStateEString(2));
            Assert.Contains("Alarm", IntruderZoneEnum.GetLampStateEString(4));
            Assert.Contains("Arming", IntruderZoneEnum.GetLampStateEString(5));
            Assert.Equal("0", IntruderZoneEnum.GetLampStateEString(0));
        }
    }
}
