/*
 * Keeps the SBQP360L7 module's four settings as named managed assets and copies their current
 * values into a PirSbqp360L7Json when serialized. The constructor registers each asset under a
 * name constant, and the typed properties look it up again by that name. OnGetSerializedParameter
 * reads the values through those properties, so every asset it reads must have been registered.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SBQP360L7
{
    /// <summary>
    /// Ceiling PIR (SBQP360L7): brightness, white and blue LEDs and LED blinking.
    /// </summary>
    public class PirSbqp360L7 : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedBlue = "LedBlue";
        public const string AssetLedWhite = "LedWhite";
        public const string AssetEnableBlink = "EnableBlink";

        /// <summary>
        /// Each getter calls GetManagedAsset on every access and casts with as. An asset registered
        /// under this name with another type would come back as null, and the failure would only
        /// show when the serializer reads its Value.
        /// </summary>
        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedBlue => GetManagedAsset(AssetLedBlue) as AssetInt;
        public AssetInt LedWhite => GetManagedAsset(AssetLedWhite) as AssetInt;
        public AssetBool EnableBlink => GetManagedAsset(AssetEnableBlink) as AssetBool;

        public PirSbqp360L7(int id, int ownerId) : base(id, ownerId, "PirSBQP360L7Mod")
        {
            // Brightness passes 1 in the slot where the two LED assets pass 5. EnableBlink is the
            // only bool.
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 0));
            AddManagedAsset(new AssetInt(AssetLedBlue, true, true, 0, 5, 0));
            AddManagedAsset(new AssetInt(AssetLedWhite, true, true, 0, 5, 0));
            AddManagedAsset(new AssetBool(AssetEnableBlink, true, true, false));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PirSbqp360L7Json(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedBlue = LedBlue.Value,
                LedWhite = LedWhite.Value,
                EnableBlink = EnableBlink.Value,
            };
            // GetSinJson receives the same instance that is returned, so whatever it writes onto
            // json is part of the result.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PirSbqp360L7Json : BaseSinJson
    {
        public PirSbqp360L7Json(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Newtonsoft writes each field under the lower-case key given here, not under the C# name.
        /// </summary>
        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        [JsonProperty("ledblue")]
        public int LedBlue { get; set; }

        [JsonProperty("ledwhite")]
        public int LedWhite { get; set; }

        [JsonProperty("enableblink")]
        public bool EnableBlink { get; set; }
    }
}
