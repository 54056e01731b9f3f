using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Signals.Global;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // Module and signal option ranges and defaults against the codes their first-commit editors list
    // and label as the default.
    public class ModuleEditorRangeTests
    {
        private static AssetInt Module(string sysName, string asset) =>
            ModuleOptionHelper.CreateProperty(sysName, null, 3, new Ids(), new Options()).GetManagedAsset(asset) as AssetInt;

        private static AssetInt Signal(string sysName, string asset) =>
            GlobalSignalPropertyHelper.CreateProperty(sysName, null, 3, new Ids(), new Options()).GetManagedAsset(asset) as AssetInt;

        private static void Offers(AssetInt asset, int first, int last, int byDefault)
        {
            Assert.Equal((first, last, byDefault), (asset.Min, asset.Max, asset.Default));
            Assert.Equal(byDefault, asset.Value);
        }

        [Fact]
        public void CeilingPirsTakeTheLowHighBrightnessAndTheSixLedModes()
        {
            foreach (var sysName in new[] { "PirSBQP360L24Mod", "PirSBQP360L7Mod" })
            {
                // Brightness: 0 low, 1 high; each LED: off, fast output, presence, movement, alarm, guide LED.
                Offers(Module(sysName, "Brightness"), 0, 1, 0);
                Offers(Module(sysName, "LedWhite"), 0, 5, 0);
                Offers(Module(sysName, "LedBlue"), 0, 5, 0);
            }
        }

        [Fact]
        public void RoomSensorLedBarHoldsTheCo2ThresholdsTheOtherGenerationSetsForTheSameParts()
        {
            // PNSHSUCOTL/PNSHSUCOTHL (Dupline) give 800 and 1200 ppm, written as 16 bits.
            Offers(Module("SHSUled", "GYset"), 0, 65535, 800);
            Offers(Module("SHSUled", "YRset"), 0, 65535, 1200);
        }

        [Fact]
        public void WidupRadioStartsOnTheChannelAndPowerLevelTheEditorsMarkAsDefault()
        {
            // The submaster lists channels 11..26 with "(Default) 20".
            Offers(Module("WidupSubmaster", "WorkCh"), 11, 26, 20);
            // Dimmer, input and repeater mark level 2 as the default, relay and submaster level 0.
            Assert.Equal(new[] { 2, 2, 2, 0, 0 },
                new[] { "WidupDimmer", "WidupInput", "WidupRepeater", "WidupRelay", "WidupSubmaster" }.Select(m => Module(m, "PowerTx").Default));
        }

        [Fact]
        public void GlobalSignalKeysAndPirsHoldEveryCodeTheirEditorsList()
        {
            // Glass dimmer key: off, S1, toggle off/S1, S2..S5, 100 %, select dimmer; glass display key: off, T1..T3, outdoor.
            Offers(Signal("SGHdimmerInput", "Action"), 0, 8, 0);
            Offers(Signal("SGHtemdisInput", "Action"), 0, 4, 0);
            foreach (var sysName in new[] { "StdPirAlarm", "StdPirMovement", "StdPirPresence" })
            {
                // Pulses 1..8 and times 1..10 s; there is no 0 to pick.
                Offers(Signal(sysName, "Pulse"), 1, 8, 1);
                Offers(Signal(sysName, "Time"), 1, 10, 1);
            }
        }
    }
}
