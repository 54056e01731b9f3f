/*
 * Holds a ceiling PIR's brightness, two LED modes, blinking and three sensor enables as managed
 * assets and writes them into its JSON parameter. The constructor registers all seven under the
 * constant names, and the properties cast them back by the same names. OnGetSerializedParameter
 * copies the values into a PirSbqp360L24Json, lets GetSinJson fill the rest of that object and
 * returns it. It registers under the system name "PirSBQP360L24Mod".
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SBQP360L24
{
    /// <summary>
    /// Ceiling PIR (SBQP360L24): brightness, LEDs, blinking and the three sensor enables.
    /// </summary>
    public class PirSbqp360L24 : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedBlue = "LedBlue";
        public const string AssetLedWhite = "LedWhite";
        public const string AssetEnableBlink = "EnableBlink";
        public const string AssetEnable1 = "Enable1";
        public const string AssetEnable2 = "Enable2";
        public const string AssetEnable3 = "Enable3";

        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedBlue => GetManagedAsset(AssetLedBlue) as AssetInt;
        public AssetInt LedWhite => GetManagedAsset(AssetLedWhite) as AssetInt;
        public AssetBool EnableBlink => GetManagedAsset(AssetEnableBlink) as AssetBool;
        public AssetBool Enable1 => GetManagedAsset(AssetEnable1) as AssetBool;
        public AssetBool Enable2 => GetManagedAsset(AssetEnable2) as AssetBool;
        public AssetBool Enable3 => GetManagedAsset(AssetEnable3) as AssetBool;

        public PirSbqp360L24(int id, int ownerId) : base(id, ownerId, "PirSBQP360L24Mod")
        {
            // Brightness spans 0 to 1 but starts at 0, unlike the PIR modules in Common, which
            // start at 1.
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 0));
            // Each LED mode spans 0 to 5, two more codes than the 0 to 3 of the Common PIR
            // modules, and starts at 0.
            AddManagedAsset(new AssetInt(AssetLedBlue, true, true, 0, 5, 0));
            AddManagedAsset(new AssetInt(AssetLedWhite, true, true, 0, 5, 0));
            // Blinking starts off, while the three sensor enables start on, so a new module has
            // all three enables set.
            AddManagedAsset(new AssetBool(AssetEnableBlink, true, true, false));
            AddManagedAsset(new AssetBool(AssetEnable1, true, true, true));
            AddManagedAsset(new AssetBool(AssetEnable2, true, true, true));
            AddManagedAsset(new AssetBool(AssetEnable3, true, true, true));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PirSbqp360L24Json(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedBlue = LedBlue.Value,
                LedWhite = LedWhite.Value,
                EnableBlink = EnableBlink.Value,
                Enable1 = Enable1.Value,
                Enable2 = Enable2.Value,
                Enable3 = Enable3.Value,
            };
            // Called after all seven own fields are set; the object passed in is the one returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PirSbqp360L24Json : BaseSinJson
    {
        public PirSbqp360L24Json(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        [JsonProperty("ledblue")]
        public int LedBlue { get; set; }

        [JsonProperty("ledwhite")]
        public int LedWhite { get; set; }

        [JsonProperty("enableblink")]
        public bool EnableBlink { get; set; }

        /// <summary>
        /// The three enables are written under the keys enable1 to enable3.
        /// </summary>
        [JsonProperty("enable1")]
        public bool Enable1 { get; set; }

        [JsonProperty("enable2")]
        public bool Enable2 { get; set; }

        [JsonProperty("enable3")]
        public bool Enable3 { get; set; }
    }
}
