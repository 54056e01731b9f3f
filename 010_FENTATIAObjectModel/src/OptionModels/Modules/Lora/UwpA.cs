/*
 * Keeps a LoRa node's settings as twelve managed assets and writes them as one flat JSON
 * parameter. The constructor registers each asset under its constant name with a localization key
 * from LoraKeys, and the properties fetch each one back by that name and cast it.
 * OnGetSerializedParameter copies every value into a UwpAJson and turns the two enum values into
 * their integers. Two helpers give the region and the join type as enum names for display.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using LoraKeys = FENTATIA.Localization.Keys.Module.Lora;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA
{
    /// <summary>
    /// Option of a LoRa node: its name in the project, the LoRaWAN identities and keys, the header
    /// table (context), data rate, sending interval, join type and radio region.
    /// </summary>
    public class UwpA : ModuleOptionBase
    {
        /// <summary>
        /// Radio region. A master and its nodes share one region; each value has the names the
        /// node files and the masters use for it. The numbers are chosen: no file gives them.
        /// </summary>
        public enum RegionEnum
        {
            /// <summary>
            /// Every alias equals one of two numbers, so a region read under any of its names is
            /// stored as 1 or 3.
            /// </summary>
            NorthAmerica = 1, US_902_928 = NorthAmerica,
            Other = 3, EU_863_87 = Other, Eu868 = Other,
        }

        /// <summary>
        /// How the node joins the network: over the air, or with its session keys given.
        /// </summary>
        public enum JoinEnum { None = -1, OTAA = 0, ABP = 1, Otaa = OTAA, Abp = ABP }

        /// <summary>
        /// Header table the node's variables come from.
        /// </summary>
        public enum ContextEnum { None = -1, Variable1p = 0, Variables3p = 1, Diagnostic = 2 }

        public const string AssetUcsName = "UcsName";
        public const string AssetDevEui = "DevEui";
        public const string AssetAppEui = "AppEui";
        public const string AssetDevAddr = "DevAddr";
        public const string AssetAppKey = "AppKey";
        public const string AssetAppSKey = "AppSKey";
        public const string AssetNwkSKey = "NwkSKey";
        public const string AssetContext = "Context";
        public const string AssetDataRate = "DataRate";
        public const string AssetTimeInterval = "TimeInterval";
        public const string AssetJoinType = "JoinType";
        public const string AssetRegion = "Region";

        public AssetString UcsName => GetManagedAsset(AssetUcsName) as AssetString;
        public AssetString DevEui => GetManagedAsset(AssetDevEui) as AssetString;
        public AssetString AppEui => GetManagedAsset(AssetAppEui) as AssetString;
        public AssetInt DevAddr => GetManagedAsset(AssetDevAddr) as AssetInt;
        public AssetString AppKey => GetManagedAsset(AssetAppKey) as AssetString;
        public AssetString AppSKey => GetManagedAsset(AssetAppSKey) as AssetString;
        public AssetString NwkSKey => GetManagedAsset(AssetNwkSKey) as AssetString;
        public AssetInt Context => GetManagedAsset(AssetContext) as AssetInt;
        public AssetInt DataRate => GetManagedAsset(AssetDataRate) as AssetInt;
        public AssetInt TimeInterval => GetManagedAsset(AssetTimeInterval) as AssetInt;
        public AssetEnum<JoinEnum> JoinType => GetManagedAsset(AssetJoinType) as AssetEnum<JoinEnum>;
        public AssetEnum<RegionEnum> Region => GetManagedAsset(AssetRegion) as AssetEnum<RegionEnum>;

        public UwpA(int id, int ownerId) : base(id, ownerId, "UwpA")
        {
            // Numbers read from a device file are -1 when the file leaves them empty.
            AddManagedAsset(new AssetString(AssetUcsName, true, true, "", key: LoraKeys.UcsName));
            AddManagedAsset(new AssetString(AssetDevEui, true, false, "", key: LoraKeys.DevEui));
            AddManagedAsset(new AssetString(AssetAppEui, true, true, "", key: LoraKeys.AppEui));
            // DevAddr, and Context and DataRate below it, start at -1, the same empty marker their
            // range floor allows; TimeInterval instead starts at 0 and cannot go lower.
            AddManagedAsset(new AssetInt(AssetDevAddr, true, false, -1, int.MaxValue, -1, key: LoraKeys.DevAddr));
            AddManagedAsset(new AssetString(AssetAppKey, true, true, "", key: LoraKeys.AppKey));
            AddManagedAsset(new AssetString(AssetAppSKey, true, true, "", key: LoraKeys.AppSKey));
            AddManagedAsset(new AssetString(AssetNwkSKey, true, true, "", key: LoraKeys.NwkSKey));
            // Context is a plain int spanning -1 to 255 and is not tied to ContextEnum, so any
            // number in that range can be stored; DataRate spans -1 to 15.
            AddManagedAsset(new AssetInt(AssetContext, true, true, -1, 255, -1, key: LoraKeys.Context));
            AddManagedAsset(new AssetInt(AssetDataRate, true, true, -1, 15, -1, key: LoraKeys.DataRate));
            AddManagedAsset(new AssetInt(AssetTimeInterval, true, true, 0, int.MaxValue, 0, key: LoraKeys.TimeInterval));
            // The join type spans 0 to 1, so JoinEnum.None (-1) lies below the range; a new node
            // starts as OTAA.
            AddManagedAsset(new AssetEnum<JoinEnum>(AssetJoinType, true, true, 0, 1, (int)JoinEnum.OTAA, key: LoraKeys.JoinType));
            // The region spans 1 to 3 and starts at Other (3); 2 lies inside the range but has no
            // name in RegionEnum.
            AddManagedAsset(new AssetEnum<RegionEnum>(AssetRegion, true, true, 1, 3, (int)RegionEnum.Other, key: LoraKeys.Region));
        }

        /// <summary>
        /// Returns Enum.ToString of the stored region: for 1 one of the names that share 1, for 3
        /// one of those that share 3, and a value of 2 comes back as the text "2".
        /// </summary>
        public string GetRegiontext()
        {
            return Region.Value.ToString();
        }

        /// <summary>
        /// Works like GetRegiontext for the join type: 0 gives one of OTAA or Otaa, 1 one of ABP or
        /// Abp.
        /// </summary>
        public string GetJonTypeText()
        {
            return JoinType.Value.ToString();
        }

        /// <summary>
        /// Unlike the BaseSin modules, this builds the JSON in one expression with no further
        /// filling step. Enums go out as integers, e.g. JoinType ABP as 1 and Region Other as 3.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new UwpAJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                UcsName = UcsName.Value,
                DevEui = DevEui.Value,
                AppEui = AppEui.Value,
                DevAddr = DevAddr.Value,
                AppKey = AppKey.Value,
                AppSKey = AppSKey.Value,
                NwkSKey = NwkSKey.Value,
                Context = Context.Value,
                DataRate = DataRate.Value,
                TimeInterval = TimeInterval.Value,
                JoinType = (int)JoinType.Value,
                Region = (int)Region.Value,
            };
        }
    }

    public class UwpAJson : JSonParameter
    {
        public UwpAJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Each property maps to a lower-case JSON key; every number is written as an int, the enum
        /// fields included.
        /// </summary>
        [JsonProperty("ucsname")] public string UcsName { get; set; }
        [JsonProperty("deveui")] public string DevEui { get; set; }
        [JsonProperty("appeui")] public string AppEui { get; set; }
        [JsonProperty("devaddr")] public int DevAddr { get; set; }
        [JsonProperty("appkey")] public string AppKey { get; set; }
        [JsonProperty("appskey")] public string AppSKey { get; set; }
        [JsonProperty("nwkskey")] public string NwkSKey { get; set; }
        [JsonProperty("context")] public int Context { get; set; }
        [JsonProperty("datarate")] public int DataRate { get; set; }
        [JsonProperty("timeinterval")] public int TimeInterval { get; set; }
        [JsonProperty("jointype")] public int JoinType { get; set; }
        [JsonProperty("region")] public int Region { get; set; }
    }
}
