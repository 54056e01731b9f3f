/*
 * Holds a TemdisX module's three 16-bit configuration words and its fast input as integer assets,
 * and serializes them into a TemdisXJson. The Word enums give the bit meaning of the words, but
 * the stored and sent values stay raw integers. The constructor registers the assets, the
 * properties read them back by name, and OnGetSerializedParameter copies the values and then calls
 * GetSinJson.
 */
using System;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Temdis
{
    /// <summary>
    /// Temperature display: its three configuration words (Word0Enum, Word1Enum, Word2Enum flags) and its fast input.
    /// </summary>
    public class TemdisX : BaseSin.BaseSin
    {
        public const string AssetConfig0 = "Config0";
        public const string AssetConfig1 = "Config1";
        public const string AssetConfig2 = "Config2";
        public const string AssetFastInput1 = "FastInput1";

        public AssetInt Config0 => GetManagedAsset(AssetConfig0) as AssetInt;
        public AssetInt Config1 => GetManagedAsset(AssetConfig1) as AssetInt;
        public AssetInt Config2 => GetManagedAsset(AssetConfig2) as AssetInt;
        public AssetInt FastInput1 => GetManagedAsset(AssetFastInput1) as AssetInt;

        public TemdisX(int id, int ownerId) : base(id, ownerId, "TemdisX")
        {
            // The configuration words are bounded 0..65535, one unsigned 16-bit word each, and
            // start at 0, meaning no flag set.
            AddManagedAsset(new AssetInt(AssetConfig0, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetConfig1, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetConfig2, true, true, 0, 65535, 0));
            // FastInput1 keeps byte bounds and starts at 255, matching TemdisLs2's asset of the
            // same name.
            AddManagedAsset(new AssetInt(AssetFastInput1, true, true, 0, 255, 255));
        }

        [Flags]
        public enum Word0Enum { None = 0, Intensity1 = 1, Intensity2 = 2 }

        /// <summary>
        /// Example: UseDisp | BackLight = 1 + 64 = 65. All eight flags together give 255, which
        /// uses only the low byte of Config1.
        /// </summary>
        [Flags]
        public enum Word1Enum { None = 0, UseDisp = 1, ModeManual = 2, ResolutHigh = 4, ResolutSquare = 8, ShowStandard = 16, ShowExtended = 32, BackLight = 64, BackLightAuto = 128 }

        [Flags]
        public enum Word2Enum { None = 0, ShowSp = 1, AutoSpScreen = 2 }

        /// <summary>
        /// The three words are copied unchanged as ints. GetSinJson runs after they are set and
        /// gets the same object that is returned.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new TemdisXJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Config0 = Config0.Value,
                Config1 = Config1.Value,
                Config2 = Config2.Value,
                FastInput1 = FastInput1.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Keys are the lower-case asset names, and every property is an int matching an AssetInt.
    /// </summary>
    public class TemdisXJson : BaseSinJson
    {
        public TemdisXJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("config0")]
        public int Config0 { get; set; }

        [JsonProperty("config1")]
        public int Config1 { get; set; }

        [JsonProperty("config2")]
        public int Config2 { get; set; }

        [JsonProperty("fastinput1")]
        public int FastInput1 { get; set; }
    }
}
