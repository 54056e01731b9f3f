/*
 * Holds the TemdisLs2 configuration as nine managed assets and serializes them into a
 * TemdisLs2Json. The five Byte assets are plain integers limited to 0..255. The nested enums
 * describe how their bits and nibbles are read, but the class stores and sends only the packed
 * integers, so callers combine and split the values themselves. The constructor registers the
 * assets, the properties fetch them by name, and OnGetSerializedParameter copies each Value into
 * the Json before calling GetSinJson.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Temdis
{
    /// <summary>
    /// Temperature display with two inputs and LEDs: five configuration bytes (push buttons, LEDs, display), back light and home timeouts, icons and its fast input.
    /// </summary>
    public class TemdisLs2 : BaseSin.BaseSin
    {
        public const string AssetByte0 = "Byte0";
        public const string AssetByte1 = "Byte1";
        public const string AssetByte2 = "Byte2";
        public const string AssetByte3 = "Byte3";
        public const string AssetByte4 = "Byte4";
        public const string AssetTimeoutBackLight = "TimeoutBackLight";
        public const string AssetTimeoutHome = "TimeoutHome";
        public const string AssetHideIcons = "HideIcons";
        public const string AssetFastInput1 = "FastInput1";

        /// <summary>
        /// Accessor types must match the registrations below. HideIcons is the only AssetBool, and
        /// `as` yields null on any mismatch.
        /// </summary>
        public AssetInt Byte0 => GetManagedAsset(AssetByte0) as AssetInt;
        public AssetInt Byte1 => GetManagedAsset(AssetByte1) as AssetInt;
        public AssetInt Byte2 => GetManagedAsset(AssetByte2) as AssetInt;
        public AssetInt Byte3 => GetManagedAsset(AssetByte3) as AssetInt;
        public AssetInt Byte4 => GetManagedAsset(AssetByte4) as AssetInt;
        public AssetInt TimeoutBackLight => GetManagedAsset(AssetTimeoutBackLight) as AssetInt;
        public AssetInt TimeoutHome => GetManagedAsset(AssetTimeoutHome) as AssetInt;
        public AssetBool HideIcons => GetManagedAsset(AssetHideIcons) as AssetBool;
        public AssetInt FastInput1 => GetManagedAsset(AssetFastInput1) as AssetInt;

        public TemdisLs2(int id, int ownerId) : base(id, ownerId, "TemdisLs2")
        {
            // By the argument order used throughout, the numbers are bounds 0 and 255 and a
            // starting value of 0. That range is one byte, which is enough for the two 4-bit
            // nibbles that PxEnum and LxEnum describe.
            AddManagedAsset(new AssetInt(AssetByte0, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetByte1, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetByte2, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetByte3, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetByte4, true, true, 0, 255, 0));
            // The two timeouts share the byte range and start at 0, like the configuration bytes.
            AddManagedAsset(new AssetInt(AssetTimeoutBackLight, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutHome, true, true, 0, 255, 0));
            AddManagedAsset(new AssetBool(AssetHideIcons, true, true, false));
            // FastInput1 alone starts at 255, the top of its range, instead of 0, so a new module
            // serializes fastinput1 as 255.
            AddManagedAsset(new AssetInt(AssetFastInput1, true, true, 0, 255, 255));
        }

        /// <summary>
        /// Function of a push button (one nibble of Byte0).
        /// </summary>
        public enum PxEnum { Meas = 0, Hold = 1, Phase = 2, Contrast = 3, SpeedContr = 4 }

        /// <summary>
        /// Settings of a LED (one nibble of Byte1 and Byte2).
        /// </summary>
        [Flags]
        public enum LxEnum { None = 0, LedOn = 1, Color = 2, GuideLight = 4 }

        /// <summary>
        /// B3Enum is combined bitwise: Home | Resolution = 1 + 2 = 3, which is the value Byte3
        /// would hold with both set.
        /// </summary>
        [Flags]
        public enum B3Enum { None = 0, Home = 1, Resolution = 2 }

        /// <summary>
        /// Example: StaticOn | Blue = 1 + 4 = 5. With all five flags set the value is 31, well
        /// within Byte4's 0..255 bounds.
        /// </summary>
        [Flags]
        public enum B4Enum { None = 0, StaticOn = 1, FlashOff = 2, Blue = 4, Brightness = 8, Extra = 16 }

        /// <summary>
        /// Byte values are copied as the ints they are, with no packing, masking or enum conversion
        /// at this step. GetSinJson is called after all nine values are set, on the object that is
        /// returned.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new TemdisLs2Json(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Byte0 = Byte0.Value,
                Byte1 = Byte1.Value,
                Byte2 = Byte2.Value,
                Byte3 = Byte3.Value,
                Byte4 = Byte4.Value,
                TimeoutBackLight = TimeoutBackLight.Value,
                TimeoutHome = TimeoutHome.Value,
                HideIcons = HideIcons.Value,
                FastInput1 = FastInput1.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Keys are the lower-case asset names. Property types mirror the asset types, int for AssetInt
    /// and bool for HideIcons, so each assignment in OnGetSerializedParameter compiles without
    /// conversion.
    /// </summary>
    public class TemdisLs2Json : BaseSinJson
    {
        public TemdisLs2Json(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("byte0")]
        public int Byte0 { get; set; }

        [JsonProperty("byte1")]
        public int Byte1 { get; set; }

        [JsonProperty("byte2")]
        public int Byte2 { get; set; }

        [JsonProperty("byte3")]
        public int Byte3 { get; set; }

        [JsonProperty("byte4")]
        public int Byte4 { get; set; }

        [JsonProperty("timeoutbacklight")]
        public int TimeoutBackLight { get; set; }

        [JsonProperty("timeouthome")]
        public int TimeoutHome { get; set; }

        [JsonProperty("hideicons")]
        public bool HideIcons { get; set; }

        /// <summary>
        /// fastinput1 carries 255 unless FastInput1 has been changed, because of its starting
        /// value.
        /// </summary>
        [JsonProperty("fastinput1")]
        public int FastInput1 { get; set; }
    }
}
