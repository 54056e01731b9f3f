using System.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using Xunit;
using TzKeys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.Tests.ObjectModel
{
    // The codes of the temperature zone and system tables are the controller's: the state signals'
    // ranges (017 ObjFn...), the values the detail panels and icons read, the Web API's command
    // values and the action panel's rows.
    public class TemperatureCodesTests
    {
        [Fact]
        public void ZoneCodesAreTheControllersAndThePanelGetsItsRows()
        {
            int cfg = (int)(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT | TemperatureZoneEnum.ConfigFlagsBit.FanCoil);
            Assert.Equal(new[] { 1, 2, 3, 4 }, TemperatureZoneEnum.GetMapState().Keys.OrderBy(k => k));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, TemperatureZoneEnum.GetMapSpState().Keys.OrderBy(k => k));
            Assert.Equal((string)TzKeys.StateControl.Off, TemperatureZoneEnum.GetStateHeatString(1));
            Assert.Equal(new[] { 1, 2, 4, 6 }, TemperatureZoneEnum.GetMapFanState().Keys.OrderBy(k => k));
            Assert.Equal(2, (int)TemperatureZoneEnum.ControlModeEnum.PID);
            Assert.Equal(new[] { 1, 2, 3 }, TemperatureZoneEnum.GetSafeModeList().Keys.OrderBy(k => k));

            // Set point selection: 1 = OFF, 2 = S1 ..., as many as the zone has; the panel falls back to 1.
            Assert.Equal(new[] { 1, 2 }, TemperatureZoneEnum.ActivateSetReal(TemperatureZoneEnum.GetSetPointsHeating(cfg)).Keys);
            Assert.Equal(new[] { 1, 2, 3, 4 }, TemperatureZoneEnum.GetMapActivateSet().Keys);

            // Fan speed mode: 1 = Auto, 2.. = speeds, 5 = Off; no list without speeds.
            Assert.Empty(TemperatureZoneEnum.ActivateSpeedReal(0));
            Assert.Equal(new[] { 1, 2, 3, 5 }, TemperatureZoneEnum.ActivateSpeedReal(2).Keys);

            // Disable d is one code 1-5; the panel's disable rows are 50 + d.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, TemperatureZoneEnum.GetMapDisable().Keys);
            Assert.Equal((string)TzKeys.Disable.DisableOff, TemperatureZoneEnum.GetActionString(null, null, false, 0, 3, cfg));
        }

        [Fact]
        public void SystemSeasonsRunOneToThreeAndRtcAndOrAlgorithmZeroIsAnd()
        {
            Assert.Equal(new[] { 1, 2, 3 }, TemperatureSystemEnum.GetMapState().Keys.OrderBy(k => k));
            Assert.Equal((string)FENTATIA.Localization.Keys.Function.TemperatureSystem.AndOr.And, TemperatureSystemEnum.GetAndOrList()[0]);
            Assert.Equal("SetWinterSeason", TemperatureSystemEnum.GetMapActionWebApi()[(int)TemperatureSystemEnum.ActionEnum.A01_Winter - 1]);
        }
    }
}
