/*
 * Stores the two LED bar thresholds as integer managed assets and copies them into a ShsuLedJson
 * when serialized, reading each value through its name-based property.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SHSU
{
    /// <summary>
    /// LED bar of the SHSU family: green/yellow and yellow/red CO2 thresholds (ppm, 16 bits).
    /// </summary>
    public class ShsuLed : BaseSin.BaseSin
    {
        public const string AssetGYset = "GYset";
        public const string AssetYRset = "YRset";

        public AssetInt GYset => GetManagedAsset(AssetGYset) as AssetInt;
        public AssetInt YRset => GetManagedAsset(AssetYRset) as AssetInt;

        public ShsuLed(int id, int ownerId) : base(id, ownerId, "SHSUled")
        {
            // The two thresholds pass 800 and 1200 as their last argument and 65535 as the one
            // before it, which matches the 16-bit range in the summary. Each is registered on its
            // own, so their order comes only from the values given here.
            AddManagedAsset(new AssetInt(AssetGYset, true, true, 0, 65535, 800));
            AddManagedAsset(new AssetInt(AssetYRset, true, true, 0, 65535, 1200));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ShsuLedJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                GYset = GYset.Value,
                YRset = YRset.Value,
            };
            // As in the other modules, GetSinJson gets the filled instance, and that instance is
            // then returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ShsuLedJson : BaseSinJson
    {
        public ShsuLedJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("gyset")]
        public int GYset { get; set; }

        [JsonProperty("yrset")]
        public int YRset { get; set; }
    }
}
