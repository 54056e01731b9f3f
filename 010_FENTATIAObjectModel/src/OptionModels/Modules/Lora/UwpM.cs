using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using RegionEnum = FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA.RegionEnum;
using LoraKeys = FENTATIA.Localization.Keys.Module.Lora;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpM
{
    /// <summary>
    /// Option of a LoRa master on the bus: its radio region (the nodes' region values), its radio
    /// frequency index (0..6, one per master) and data rate.
    /// </summary>
    public class UwpM : BaseSin.BaseSin
    {
        public const string AssetRegion = "Region";
        public const string AssetFrequency = "Frequency";
        public const string AssetDataRate = "DataRate";

        public AssetEnum<RegionEnum> Region => GetManagedAsset(AssetRegion) as AssetEnum<RegionEnum>;
        public AssetInt Frequency => GetManagedAsset(AssetFrequency) as AssetInt;
        public AssetInt DataRate => GetManagedAsset(AssetDataRate) as AssetInt;

        public UwpM(int id, int ownerId) : base(id, ownerId, "UwpM")
        {
            AddManagedAsset(new AssetEnum<RegionEnum>(AssetRegion, true, true, 1, 3, (int)RegionEnum.Other, key: LoraKeys.Region));
            AddManagedAsset(new AssetInt(AssetFrequency, true, true, 0, 6, 0, key: LoraKeys.Frequency));
            AddManagedAsset(new AssetInt(AssetDataRate, true, true, 0, 15, 0, key: LoraKeys.DataRate));
        }

        /// <summary>
        /// The frequency indexes a master may take, 0 to 6, labelled by their number; the masters
        /// of one bus each take their own (the compile step moves duplicates to a free one).
        /// </summary>
        public static IDictionary<int, string> GetFrequencyMap(UwpM opt)
        {
            var res = new Dictionary<int, string>();
            for (var i = 0; i < 7; i++)
                res.Add(i, i.ToString());
            return res;
        }

        /// <summary>
        /// The frequency's tooltip: two masters must not share a frequency.
        /// </summary>
        public static string GetFrequencyMessage(UwpM opt)
        {
            return FENTATIA.Localization.Keys.Configuration.UserMessages.Errors.DuplicatedFrequencyLora;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new UwpMJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Region = (int)Region.Value,
                Frequency = Frequency.Value,
                DataRate = DataRate.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    public class UwpMJson : BaseSinJson
    {
        public UwpMJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("region")] public int Region { get; set; }
        [JsonProperty("frequency")] public int Frequency { get; set; }
        [JsonProperty("datarate")] public int DataRate { get; set; }
    }
}
