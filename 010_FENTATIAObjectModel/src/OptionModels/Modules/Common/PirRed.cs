/*
 * Holds a PIR module's brightness and red LED mode as managed integer assets and turns them into
 * its JSON parameter. The constructor registers both assets under the constant names, and the
 * properties find them again by those names. OnGetSerializedParameter copies their values into a
 * PirRedJson, lets GetSinJson fill the rest of that object and returns it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Common
{
    /// <summary>
    /// PIR sensor with a red LED: brightness (0 low, 1 high) and the red LED mode (0 off,
    /// 1 presence, 2 movement, 3 alarm), the codes of its editor's lists.
    /// </summary>
    public class PirRed : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedRed = "LedRed";

        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedRed => GetManagedAsset(AssetLedRed) as AssetInt;

        public PirRed(int id, int ownerId) : base(id, ownerId, "PirRed")
        {
            // Brightness spans 0 to 1 and starts at 1 (high); LedRed spans 0 to 3 and starts at 0
            // (off).
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 1));
            AddManagedAsset(new AssetInt(AssetLedRed, true, true, 0, 3, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PirRedJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedRed = LedRed.Value,
            };
            // Called only after the module's own fields are set; the object handed in is the one
            // returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PirRedJson : BaseSinJson
    {
        public PirRedJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        [JsonProperty("ledred")]
        public int LedRed { get; set; }
    }
}
