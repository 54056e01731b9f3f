/*
 * Keeps the SHSU display's part number, home and timeout as managed assets and copies them into a
 * ShsuDispJson when serialized. Each value is read back through a property that looks the asset up
 * by name.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SHSU
{
    /// <summary>
    /// Display of the SHSU family: part number of the display, home page and timeout.
    /// </summary>
    public class ShsuDisp : BaseSin.BaseSin
    {
        public const string AssetDispPn = "DispPn";
        public const string AssetHome = "Home";
        public const string AssetTimeout = "Timeout";

        /// <summary>
        /// DispPn is the only string asset in these modules and is cast to AssetString; the other
        /// two are AssetInt.
        /// </summary>
        public AssetString DispPn => GetManagedAsset(AssetDispPn) as AssetString;
        public AssetInt Home => GetManagedAsset(AssetHome) as AssetInt;
        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;

        public ShsuDisp(int id, int ownerId) : base(id, ownerId, "SHSUdisp")
        {
            AddManagedAsset(new AssetString(AssetDispPn, true, true, ""));
            AddManagedAsset(new AssetInt(AssetHome, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 255, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ShsuDispJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                DispPn = DispPn.Value,
                Home = Home.Value,
                Timeout = Timeout.Value,
            };
            // GetSinJson sees the object after the three values are set, and the same instance is
            // returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ShsuDispJson : BaseSinJson
    {
        public ShsuDispJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// DispPn is emitted as a JSON string under "disppn", and the other two as integers.
        /// </summary>
        [JsonProperty("disppn")]
        public string DispPn { get; set; }

        [JsonProperty("home")]
        public int Home { get; set; }

        [JsonProperty("timeout")]
        public int Timeout { get; set; }
    }
}
