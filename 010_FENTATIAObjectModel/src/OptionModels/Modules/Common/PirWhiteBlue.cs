/*
 * Holds a PIR module's brightness and its white and blue LED modes as managed integer assets and
 * turns them into its JSON parameter. The constructor registers the three assets under the
 * constant names, and the properties fetch them back by those names. OnGetSerializedParameter
 * copies the values into a PirWhiteBlueJson, passes it to GetSinJson and returns that same object.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Common
{
    /// <summary>
    /// PIR sensor with white and blue LEDs: brightness (0 low, 1 high) and the two LED modes
    /// (0 off, 1 presence, 2 movement, 3 guide light for white, alarm for blue), the codes of
    /// its editor's lists.
    /// </summary>
    public class PirWhiteBlue : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedBlue = "LedBlue";
        public const string AssetLedWhite = "LedWhite";

        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedBlue => GetManagedAsset(AssetLedBlue) as AssetInt;
        public AssetInt LedWhite => GetManagedAsset(AssetLedWhite) as AssetInt;

        public PirWhiteBlue(int id, int ownerId) : base(id, ownerId, "PirWhiteBlue")
        {
            // Brightness starts high (1); both LED modes span 0 to 3 and start at 0 (off).
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 1));
            AddManagedAsset(new AssetInt(AssetLedBlue, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetLedWhite, true, true, 0, 3, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PirWhiteBlueJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedBlue = LedBlue.Value,
                LedWhite = LedWhite.Value,
            };
            // Same order as the other BaseSin modules: the three own fields first, then GetSinJson
            // on the same object, which is then returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PirWhiteBlueJson : BaseSinJson
    {
        public PirWhiteBlueJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        /// <summary>
        /// The JSON keys are lower case, ledblue and ledwhite, whatever the C# property names are.
        /// </summary>
        [JsonProperty("ledblue")]
        public int LedBlue { get; set; }

        [JsonProperty("ledwhite")]
        public int LedWhite { get; set; }
    }
}
