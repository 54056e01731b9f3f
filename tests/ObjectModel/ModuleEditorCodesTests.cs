using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The module options keep the codes of their editors' lists (012 PanelEditors/Global/Module):
    // a fresh option must go to the device with a code its editor offers.
    public class ModuleEditorCodesTests
    {
        private static (JObject Json, ModuleOptionBase Option) Fresh(string sysName)
        {
            var opt = ModuleOptionHelper.CreateProperty(sysName, null, 3, new Ids(), new Options());
            return (JObject.Parse(JsonConvert.SerializeObject(opt.GetSerializedParameter())), opt);
        }

        [Theory]
        [InlineData("PirBlue", "LedBlue", "ledblue", 3)]
        [InlineData("PirRed", "LedRed", "ledred", 3)]
        [InlineData("PirWhiteBlue", "LedWhite", "ledwhite", 3)]
        [InlineData("PirWhiteBlue", "LedBlue", "ledblue", 3)]
        [InlineData("LS4PushButton", "LedColor", "ledcolor", 1)]
        public void PirAndPushButtonLedsGoOutAsTheirEditorsLowHighAndModeCodes(string sysName, string ledAsset, string ledKey, int ledMax)
        {
            var (json, opt) = Fresh(sysName);

            Assert.Equal((1, 0), ((int)json["brightness"], (int)json[ledKey]));
            Assert.Equal((1, ledMax), (((AssetInt)opt.GetManagedAsset("Brightness")).Max, ((AssetInt)opt.GetManagedAsset(ledAsset)).Max));
        }

        [Theory]
        [InlineData("ReleTimeout")]
        [InlineData("ReleSafeTimeout")]
        public void RelayTimeoutIsTheEditorsCodeDisabledThenFiveSteps(string sysName)
        {
            var (json, opt) = Fresh(sysName);
            var timeout = (AssetInt)opt.GetManagedAsset("Timeout");

            Assert.Equal(0, (int)json["timeout"]);
            Assert.Equal((0, 5), (timeout.Min, timeout.Max));
        }
    }
}
