/*
 * Stores the temperature display's nine integer settings as managed assets and copies them into a
 * ShgTemdisJson on serialization. The constructor registers each asset under its name constant,
 * the properties fetch them by that name, and OnGetSerializedParameter reads them through the
 * properties, so all three places must use the same constants. B0Enum and B1Enum name the bits of
 * the two configuration bytes, but the class keeps both bytes as plain integers. The using System
 * line is what lets the Flags attribute resolve.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SHG
{
    /// <summary>
    /// Glass temperature display: two configuration bytes (B0Enum, B1Enum flags), keys, proximity, timeout and its fast input.
    /// </summary>
    public class ShgTemdis : BaseSin.BaseSin
    {
        public const string AssetByte0 = "Byte0";
        public const string AssetByte1 = "Byte1";
        public const string AssetKey1 = "Key1";
        public const string AssetKey2 = "Key2";
        public const string AssetKey3 = "Key3";
        public const string AssetKey4 = "Key4";
        public const string AssetProximity = "Proximity";
        public const string AssetTimeout = "Timeout";
        public const string AssetFastInput1 = "FastInput1";

        /// <summary>
        /// Byte0 and Byte1 hold packed bits. To read one, use (Byte0.Value &amp;
        /// (int)B0Enum.Status) != 0.
        /// </summary>
        public AssetInt Byte0 => GetManagedAsset(AssetByte0) as AssetInt;
        public AssetInt Byte1 => GetManagedAsset(AssetByte1) as AssetInt;
        public AssetInt Key1 => GetManagedAsset(AssetKey1) as AssetInt;
        public AssetInt Key2 => GetManagedAsset(AssetKey2) as AssetInt;
        public AssetInt Key3 => GetManagedAsset(AssetKey3) as AssetInt;
        public AssetInt Key4 => GetManagedAsset(AssetKey4) as AssetInt;
        public AssetInt Proximity => GetManagedAsset(AssetProximity) as AssetInt;
        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;
        public AssetInt FastInput1 => GetManagedAsset(AssetFastInput1) as AssetInt;

        public ShgTemdis(int id, int ownerId) : base(id, ownerId, "SHGtemdis")
        {
            AddManagedAsset(new AssetInt(AssetByte0, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetByte1, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetKey1, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetKey2, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetKey3, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetKey4, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetProximity, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 255, 0));
            // FastInput1 is the only asset here that passes 255 as its last argument; the others
            // pass 0.
            AddManagedAsset(new AssetInt(AssetFastInput1, true, true, 0, 255, 255));
        }

        /// <summary>
        /// B0Enum names four bits, 1 to 8. For example, Byte0 = 9 means Resolution (1) and
        /// BuzzerOnButton (8) are set and the other two are clear.
        /// </summary>
        [Flags]
        public enum B0Enum { None = 0, Resolution = 1, SliderChangeSetting = 2, Status = 4, BuzzerOnButton = 8 }

        /// <summary>
        /// B1Enum names six bits, 1 to 32. Byte1 = 33 is Backlight plus BuzzerOnSlider, and the
        /// Flags attribute makes ((B1Enum)33).ToString() return "Backlight, BuzzerOnSlider". The
        /// values 64 and 128 have no name.
        /// </summary>
        [Flags]
        public enum B1Enum { None = 0, Backlight = 1, AutoOff_disp = 2, AutoOff_Led = 4, AutoOff_Fled = 8, AutoOff_Backlight = 16, BuzzerOnSlider = 32 }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ShgTemdisJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Byte0 = Byte0.Value,
                Byte1 = Byte1.Value,
                Key1 = Key1.Value,
                Key2 = Key2.Value,
                Key3 = Key3.Value,
                Key4 = Key4.Value,
                Proximity = Proximity.Value,
                Timeout = Timeout.Value,
                FastInput1 = FastInput1.Value,
            };
            // GetSinJson receives the instance with the nine values already copied, and that same
            // instance is returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ShgTemdisJson : BaseSinJson
    {
        public ShgTemdisJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These are written as the integers "byte0" and "byte1", not as enum names, because the
        /// properties are int.
        /// </summary>
        [JsonProperty("byte0")]
        public int Byte0 { get; set; }

        [JsonProperty("byte1")]
        public int Byte1 { get; set; }

        [JsonProperty("key1")]
        public int Key1 { get; set; }

        [JsonProperty("key2")]
        public int Key2 { get; set; }

        [JsonProperty("key3")]
        public int Key3 { get; set; }

        [JsonProperty("key4")]
        public int Key4 { get; set; }

        [JsonProperty("proximity")]
        public int Proximity { get; set; }

        [JsonProperty("timeout")]
        public int Timeout { get; set; }

        [JsonProperty("fastinput1")]
        public int FastInput1 { get; set; }
    }
}
