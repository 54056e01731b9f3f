using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using Xunit;
using TzKeys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.Tests.ObjectModel
{
    // The temperature zone's action panel rows, as many as the zone has set points and fan speeds.
    public class TemperatureCodesTests
    {
        [Fact]
        public void ThePanelGetsTheZonesRows()
        {
            int cfg = (int)(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT | TemperatureZoneEnum.ConfigFlagsBit.FanCoil);

            // Set point selection: 1 = OFF, 2 = S1 ..., as many as the zone has; the panel falls back to 1.
            Assert.Equal(new[] { 1, 2 }, TemperatureZoneEnum.ActivateSetReal(TemperatureZoneEnum.GetSetPointsHeating(cfg)).Keys);

            // Fan speed mode: 1 = Auto, 2.. = speeds, 5 = Off; no list without speeds.
            Assert.Empty(TemperatureZoneEnum.ActivateSpeedReal(0));
            Assert.Equal(new[] { 1, 2, 3, 5 }, TemperatureZoneEnum.ActivateSpeedReal(2).Keys);

            // Disable d is one code 1-5; the panel's disable rows are 50 + d.
            Assert.Equal((string)TzKeys.Disable.DisableOff, TemperatureZoneEnum.GetActionString(null, null, false, 0, 3, cfg));
        }
    }
}
