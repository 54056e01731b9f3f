/*
 * Models a four-dimmer glass interface as 44 integer managed assets: four device-wide settings,
 * then one ten-asset block per dimmer that repeats the same layout for dimmers 1 to 4. The
 * constructor registers every asset under its name constant, and each property fetches it back by
 * that name on every access. OnGetSerializedParameter reads all of them through the properties
 * into a ShgDimmerJson. Adding a setting therefore takes a constant, a property, a registration, a
 * JSON property and an initializer line; leaving out either of the last two keeps the value out of
 * the output. The nested enums only name bits of stored integers, and the class never converts
 * between them and the asset values.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SHG
{
    /// <summary>
    /// Glass interface with four dimmers: per dimmer the button mode, the S and D fast inputs, the L fast output, the dimmer group and its five fast outputs; Flags enables each dimmer (ConfigFlagEnum).
    /// </summary>
    public class ShgDimmer : BaseSin.BaseSin
    {
        /// <summary>
        /// These four names are the device-wide settings. Each string is the single key used both
        /// to register an asset in the constructor and to fetch it in its property, so the text of
        /// a constant decides which asset a property reaches.
        /// </summary>
        public const string AssetFlags = "Flags";
        public const string AssetMode = "Mode";
        public const string AssetSensitivity = "Sensitivity";
        public const string AssetTimeout = "Timeout";
        /// <summary>
        /// The dimmer 1 block follows the order of the summary: button mode, S and D fast inputs, L
        /// fast output, the dimmer group and its five fast outputs F1 to F5. The blocks for dimmers
        /// 2 to 4 repeat it with only the digit changed, so a wrong digit would quietly bind a name
        /// to another dimmer's asset.
        /// </summary>
        public const string AssetModeB1 = "ModeB1";
        public const string AssetFastinputS1 = "FastinputS1";
        public const string AssetFastinputD1 = "FastinputD1";
        public const string AssetFastoutputL1 = "FastoutputL1";
        public const string AssetDimmerD1 = "DimmerD1";
        public const string AssetDimmerD1F1 = "DimmerD1F1";
        public const string AssetDimmerD1F2 = "DimmerD1F2";
        public const string AssetDimmerD1F3 = "DimmerD1F3";
        public const string AssetDimmerD1F4 = "DimmerD1F4";
        public const string AssetDimmerD1F5 = "DimmerD1F5";
        /// <summary>
        /// This is the dimmer 2 block: the same ten names as dimmer 1, ending in or carrying the
        /// digit 2.
        /// </summary>
        public const string AssetModeB2 = "ModeB2";
        public const string AssetFastinputS2 = "FastinputS2";
        public const string AssetFastinputD2 = "FastinputD2";
        public const string AssetFastoutputL2 = "FastoutputL2";
        public const string AssetDimmerD2 = "DimmerD2";
        public const string AssetDimmerD2F1 = "DimmerD2F1";
        public const string AssetDimmerD2F2 = "DimmerD2F2";
        public const string AssetDimmerD2F3 = "DimmerD2F3";
        public const string AssetDimmerD2F4 = "DimmerD2F4";
        public const string AssetDimmerD2F5 = "DimmerD2F5";
        /// <summary>
        /// This is the dimmer 3 block, with the same layout and digit 3.
        /// </summary>
        public const string AssetModeB3 = "ModeB3";
        public const string AssetFastinputS3 = "FastinputS3";
        public const string AssetFastinputD3 = "FastinputD3";
        public const string AssetFastoutputL3 = "FastoutputL3";
        public const string AssetDimmerD3 = "DimmerD3";
        public const string AssetDimmerD3F1 = "DimmerD3F1";
        public const string AssetDimmerD3F2 = "DimmerD3F2";
        public const string AssetDimmerD3F3 = "DimmerD3F3";
        public const string AssetDimmerD3F4 = "DimmerD3F4";
        public const string AssetDimmerD3F5 = "DimmerD3F5";
        /// <summary>
        /// This is the dimmer 4 block, the last one. There is no fifth block, which matches the
        /// four enable bits of ConfigFlagEnum.
        /// </summary>
        public const string AssetModeB4 = "ModeB4";
        public const string AssetFastinputS4 = "FastinputS4";
        public const string AssetFastinputD4 = "FastinputD4";
        public const string AssetFastoutputL4 = "FastoutputL4";
        public const string AssetDimmerD4 = "DimmerD4";
        public const string AssetDimmerD4F1 = "DimmerD4F1";
        public const string AssetDimmerD4F2 = "DimmerD4F2";
        public const string AssetDimmerD4F3 = "DimmerD4F3";
        public const string AssetDimmerD4F4 = "DimmerD4F4";
        public const string AssetDimmerD4F5 = "DimmerD4F5";

        /// <summary>
        /// Every getter calls GetManagedAsset and casts with as. An asset registered under this
        /// name with another type would come back as null and fail only later, when
        /// OnGetSerializedParameter reads its Value.
        /// </summary>
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt Mode => GetManagedAsset(AssetMode) as AssetInt;
        public AssetInt Sensitivity => GetManagedAsset(AssetSensitivity) as AssetInt;
        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;
        /// <summary>
        /// These are the dimmer 1 accessors. Those for dimmers 2 to 4 below follow the same order
        /// as the constant blocks, ten per dimmer.
        /// </summary>
        public AssetInt ModeB1 => GetManagedAsset(AssetModeB1) as AssetInt;
        public AssetInt FastinputS1 => GetManagedAsset(AssetFastinputS1) as AssetInt;
        public AssetInt FastinputD1 => GetManagedAsset(AssetFastinputD1) as AssetInt;
        public AssetInt FastoutputL1 => GetManagedAsset(AssetFastoutputL1) as AssetInt;
        public AssetInt DimmerD1 => GetManagedAsset(AssetDimmerD1) as AssetInt;
        public AssetInt DimmerD1F1 => GetManagedAsset(AssetDimmerD1F1) as AssetInt;
        public AssetInt DimmerD1F2 => GetManagedAsset(AssetDimmerD1F2) as AssetInt;
        public AssetInt DimmerD1F3 => GetManagedAsset(AssetDimmerD1F3) as AssetInt;
        public AssetInt DimmerD1F4 => GetManagedAsset(AssetDimmerD1F4) as AssetInt;
        public AssetInt DimmerD1F5 => GetManagedAsset(AssetDimmerD1F5) as AssetInt;
        /// <summary>
        /// The dimmer 2 accessors mirror the dimmer 1 set.
        /// </summary>
        public AssetInt ModeB2 => GetManagedAsset(AssetModeB2) as AssetInt;
        public AssetInt FastinputS2 => GetManagedAsset(AssetFastinputS2) as AssetInt;
        public AssetInt FastinputD2 => GetManagedAsset(AssetFastinputD2) as AssetInt;
        public AssetInt FastoutputL2 => GetManagedAsset(AssetFastoutputL2) as AssetInt;
        public AssetInt DimmerD2 => GetManagedAsset(AssetDimmerD2) as AssetInt;
        public AssetInt DimmerD2F1 => GetManagedAsset(AssetDimmerD2F1) as AssetInt;
        public AssetInt DimmerD2F2 => GetManagedAsset(AssetDimmerD2F2) as AssetInt;
        public AssetInt DimmerD2F3 => GetManagedAsset(AssetDimmerD2F3) as AssetInt;
        public AssetInt DimmerD2F4 => GetManagedAsset(AssetDimmerD2F4) as AssetInt;
        public AssetInt DimmerD2F5 => GetManagedAsset(AssetDimmerD2F5) as AssetInt;
        /// <summary>
        /// The dimmer 3 accessors mirror the dimmer 1 set.
        /// </summary>
        public AssetInt ModeB3 => GetManagedAsset(AssetModeB3) as AssetInt;
        public AssetInt FastinputS3 => GetManagedAsset(AssetFastinputS3) as AssetInt;
        public AssetInt FastinputD3 => GetManagedAsset(AssetFastinputD3) as AssetInt;
        public AssetInt FastoutputL3 => GetManagedAsset(AssetFastoutputL3) as AssetInt;
        public AssetInt DimmerD3 => GetManagedAsset(AssetDimmerD3) as AssetInt;
        public AssetInt DimmerD3F1 => GetManagedAsset(AssetDimmerD3F1) as AssetInt;
        public AssetInt DimmerD3F2 => GetManagedAsset(AssetDimmerD3F2) as AssetInt;
        public AssetInt DimmerD3F3 => GetManagedAsset(AssetDimmerD3F3) as AssetInt;
        public AssetInt DimmerD3F4 => GetManagedAsset(AssetDimmerD3F4) as AssetInt;
        public AssetInt DimmerD3F5 => GetManagedAsset(AssetDimmerD3F5) as AssetInt;
        /// <summary>
        /// The dimmer 4 accessors mirror the dimmer 1 set.
        /// </summary>
        public AssetInt ModeB4 => GetManagedAsset(AssetModeB4) as AssetInt;
        public AssetInt FastinputS4 => GetManagedAsset(AssetFastinputS4) as AssetInt;
        public AssetInt FastinputD4 => GetManagedAsset(AssetFastinputD4) as AssetInt;
        public AssetInt FastoutputL4 => GetManagedAsset(AssetFastoutputL4) as AssetInt;
        public AssetInt DimmerD4 => GetManagedAsset(AssetDimmerD4) as AssetInt;
        public AssetInt DimmerD4F1 => GetManagedAsset(AssetDimmerD4F1) as AssetInt;
        public AssetInt DimmerD4F2 => GetManagedAsset(AssetDimmerD4F2) as AssetInt;
        public AssetInt DimmerD4F3 => GetManagedAsset(AssetDimmerD4F3) as AssetInt;
        public AssetInt DimmerD4F4 => GetManagedAsset(AssetDimmerD4F4) as AssetInt;
        public AssetInt DimmerD4F5 => GetManagedAsset(AssetDimmerD4F5) as AssetInt;

        /// <summary>
        /// Passes id, ownerId and the fixed string "SHGdimmer" to BaseSin, then adds all 44 assets
        /// here, so every property can be read as soon as construction returns.
        /// </summary>
        public ShgDimmer(int id, int ownerId) : base(id, ownerId, "SHGdimmer")
        {
            // The four device-wide assets all pass 0, 255, 0. The Flags bits named by the enums
            // below, 1 through 64, all fit under that 255.
            AddManagedAsset(new AssetInt(AssetFlags, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetMode, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetSensitivity, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 255, 0));
            // In each dimmer block, ModeB passes 0, 3, 0, while the nine fast input, fast output
            // and dimmer assets pass 0, 255, 255. Those nine therefore differ in their last
            // argument from the mode and from the device-wide settings.
            AddManagedAsset(new AssetInt(AssetModeB1, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetFastinputS1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastinputD1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastoutputL1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1F1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1F2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1F3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1F4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD1F5, true, true, 0, 255, 255));
            // The dimmer 2 registrations use the same arguments as dimmer 1, in the same order.
            AddManagedAsset(new AssetInt(AssetModeB2, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetFastinputS2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastinputD2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastoutputL2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2F1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2F2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2F3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2F4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD2F5, true, true, 0, 255, 255));
            // The dimmer 3 registrations use the same arguments as dimmer 1.
            AddManagedAsset(new AssetInt(AssetModeB3, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetFastinputS3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastinputD3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastoutputL3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3F1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3F2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3F3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3F4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD3F5, true, true, 0, 255, 255));
            // The dimmer 4 registrations use the same arguments as dimmer 1 and complete the 44
            // assets.
            AddManagedAsset(new AssetInt(AssetModeB4, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetFastinputS4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastinputD4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetFastoutputL4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4F1, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4F2, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4F3, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4F4, true, true, 0, 255, 255));
            AddManagedAsset(new AssetInt(AssetDimmerD4F5, true, true, 0, 255, 255));
        }

        /// <summary>
        /// These are the enable bits for dimmers 1 to 4 (values 1, 2, 4, 8). To test one, use
        /// (Flags.Value &amp; (int)ConfigFlagEnum.EnableDimmer3) != 0; for Flags = 5, which is 1 |
        /// 4, the test is true for dimmers 1 and 3 and false for 2 and 4. Because FlagsEnum starts
        /// at 16, both sets share one value: 21 is EnableDimmer1 (1) + EnableDimmer3 (4) + Buzzer
        /// (16). Bit 128 is named in neither enum.
        /// </summary>
        [Flags]
        public enum ConfigFlagEnum { None = 0, EnableDimmer1 = 1, EnableDimmer2 = 2, EnableDimmer3 = 4, EnableDimmer4 = 8 }

        /// <summary>
        /// The user's settings in Flags, on the bits above the dimmer enables.
        /// </summary>
        [Flags]
        public enum FlagsEnum { None = 0, Buzzer = 16, BuzzerSlider = 32, Slider = 64 }

        /// <summary>
        /// ModeEnum names five bits, 1 to 16. The Flags attribute changes only formatting and
        /// parsing, not the values: ((ModeEnum)17).ToString() gives "AutoOffDisp, Backlight", where
        /// without the attribute the text would be "17".
        /// </summary>
        [Flags]
        public enum ModeEnum { None = 0, AutoOffDisp = 1, AutoOffFxLed = 2, AutoOffLed = 4, AutoOffBacklight = 8, Backlight = 16 }

        /// <summary>
        /// Reads the 44 properties in declaration order, each doing its own lookup. The object
        /// initializer sets every field before the next statement runs, so GetSinJson sees a fully
        /// filled instance.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            // The identity values come from Identifier.SystemName, Identifier.OwnerId and
            // ParameterId.Value, and the JSON constructor forwards them unchanged to BaseSinJson.
            var json = new ShgDimmerJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Flags = Flags.Value,
                Mode = Mode.Value,
                Sensitivity = Sensitivity.Value,
                Timeout = Timeout.Value,
                ModeB1 = ModeB1.Value,
                FastinputS1 = FastinputS1.Value,
                FastinputD1 = FastinputD1.Value,
                FastoutputL1 = FastoutputL1.Value,
                DimmerD1 = DimmerD1.Value,
                DimmerD1F1 = DimmerD1F1.Value,
                DimmerD1F2 = DimmerD1F2.Value,
                DimmerD1F3 = DimmerD1F3.Value,
                DimmerD1F4 = DimmerD1F4.Value,
                DimmerD1F5 = DimmerD1F5.Value,
                ModeB2 = ModeB2.Value,
                FastinputS2 = FastinputS2.Value,
                FastinputD2 = FastinputD2.Value,
                FastoutputL2 = FastoutputL2.Value,
                DimmerD2 = DimmerD2.Value,
                DimmerD2F1 = DimmerD2F1.Value,
                DimmerD2F2 = DimmerD2F2.Value,
                DimmerD2F3 = DimmerD2F3.Value,
                DimmerD2F4 = DimmerD2F4.Value,
                DimmerD2F5 = DimmerD2F5.Value,
                ModeB3 = ModeB3.Value,
                FastinputS3 = FastinputS3.Value,
                FastinputD3 = FastinputD3.Value,
                FastoutputL3 = FastoutputL3.Value,
                DimmerD3 = DimmerD3.Value,
                DimmerD3F1 = DimmerD3F1.Value,
                DimmerD3F2 = DimmerD3F2.Value,
                DimmerD3F3 = DimmerD3F3.Value,
                DimmerD3F4 = DimmerD3F4.Value,
                DimmerD3F5 = DimmerD3F5.Value,
                ModeB4 = ModeB4.Value,
                FastinputS4 = FastinputS4.Value,
                FastinputD4 = FastinputD4.Value,
                FastoutputL4 = FastoutputL4.Value,
                DimmerD4 = DimmerD4.Value,
                DimmerD4F1 = DimmerD4F1.Value,
                DimmerD4F2 = DimmerD4F2.Value,
                DimmerD4F3 = DimmerD4F3.Value,
                DimmerD4F4 = DimmerD4F4.Value,
                DimmerD4F5 = DimmerD4F5.Value,
            };
            // The instance passed to GetSinJson is the same one that is returned, so whatever
            // GetSinJson writes onto json is part of the caller's result.
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// A flat carrier whose fields mirror the assets one to one. A field with no initializer line
    /// in OnGetSerializedParameter keeps int's default of 0 rather than the asset's value.
    /// </summary>
    public class ShgDimmerJson : BaseSinJson
    {
        /// <summary>
        /// This is the only constructor and it takes parameters, so every instance is built with
        /// the three identity values.
        /// </summary>
        public ShgDimmerJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Newtonsoft writes each field under the lower-case key given here. The C# names can
        /// change freely, but editing a key changes the output.
        /// </summary>
        [JsonProperty("flags")]
        public int Flags { get; set; }

        [JsonProperty("mode")]
        public int Mode { get; set; }

        [JsonProperty("sensitivity")]
        public int Sensitivity { get; set; }

        [JsonProperty("timeout")]
        public int Timeout { get; set; }

        /// <summary>
        /// These are the dimmer 1 fields. Each key is the asset name in lower case; for example,
        /// DimmerD1F3 is written as "dimmerd1f3".
        /// </summary>
        [JsonProperty("modeb1")]
        public int ModeB1 { get; set; }

        [JsonProperty("fastinputs1")]
        public int FastinputS1 { get; set; }

        [JsonProperty("fastinputd1")]
        public int FastinputD1 { get; set; }

        [JsonProperty("fastoutputl1")]
        public int FastoutputL1 { get; set; }

        [JsonProperty("dimmerd1")]
        public int DimmerD1 { get; set; }

        [JsonProperty("dimmerd1f1")]
        public int DimmerD1F1 { get; set; }

        [JsonProperty("dimmerd1f2")]
        public int DimmerD1F2 { get; set; }

        [JsonProperty("dimmerd1f3")]
        public int DimmerD1F3 { get; set; }

        [JsonProperty("dimmerd1f4")]
        public int DimmerD1F4 { get; set; }

        [JsonProperty("dimmerd1f5")]
        public int DimmerD1F5 { get; set; }

        /// <summary>
        /// The dimmer 2 fields follow the same key pattern with digit 2.
        /// </summary>
        [JsonProperty("modeb2")]
        public int ModeB2 { get; set; }

        [JsonProperty("fastinputs2")]
        public int FastinputS2 { get; set; }

        [JsonProperty("fastinputd2")]
        public int FastinputD2 { get; set; }

        [JsonProperty("fastoutputl2")]
        public int FastoutputL2 { get; set; }

        [JsonProperty("dimmerd2")]
        public int DimmerD2 { get; set; }

        [JsonProperty("dimmerd2f1")]
        public int DimmerD2F1 { get; set; }

        [JsonProperty("dimmerd2f2")]
        public int DimmerD2F2 { get; set; }

        [JsonProperty("dimmerd2f3")]
        public int DimmerD2F3 { get; set; }

        [JsonProperty("dimmerd2f4")]
        public int DimmerD2F4 { get; set; }

        [JsonProperty("dimmerd2f5")]
        public int DimmerD2F5 { get; set; }

        /// <summary>
        /// The dimmer 3 fields follow the same key pattern with digit 3.
        /// </summary>
        [JsonProperty("modeb3")]
        public int ModeB3 { get; set; }

        [JsonProperty("fastinputs3")]
        public int FastinputS3 { get; set; }

        [JsonProperty("fastinputd3")]
        public int FastinputD3 { get; set; }

        [JsonProperty("fastoutputl3")]
        public int FastoutputL3 { get; set; }

        [JsonProperty("dimmerd3")]
        public int DimmerD3 { get; set; }

        [JsonProperty("dimmerd3f1")]
        public int DimmerD3F1 { get; set; }

        [JsonProperty("dimmerd3f2")]
        public int DimmerD3F2 { get; set; }

        [JsonProperty("dimmerd3f3")]
        public int DimmerD3F3 { get; set; }

        [JsonProperty("dimmerd3f4")]
        public int DimmerD3F4 { get; set; }

        [JsonProperty("dimmerd3f5")]
        public int DimmerD3F5 { get; set; }

        /// <summary>
        /// The dimmer 4 fields are the last block of the output and follow the same pattern.
        /// </summary>
        [JsonProperty("modeb4")]
        public int ModeB4 { get; set; }

        [JsonProperty("fastinputs4")]
        public int FastinputS4 { get; set; }

        [JsonProperty("fastinputd4")]
        public int FastinputD4 { get; set; }

        [JsonProperty("fastoutputl4")]
        public int FastoutputL4 { get; set; }

        [JsonProperty("dimmerd4")]
        public int DimmerD4 { get; set; }

        [JsonProperty("dimmerd4f1")]
        public int DimmerD4F1 { get; set; }

        [JsonProperty("dimmerd4f2")]
        public int DimmerD4F2 { get; set; }

        [JsonProperty("dimmerd4f3")]
        public int DimmerD4F3 { get; set; }

        [JsonProperty("dimmerd4f4")]
        public int DimmerD4F4 { get; set; }

        [JsonProperty("dimmerd4f5")]
        public int DimmerD4F5 { get; set; }
    }
}
