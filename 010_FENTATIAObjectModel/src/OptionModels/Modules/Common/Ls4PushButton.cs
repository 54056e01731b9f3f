/*
 * Describes a four-key push button module with two settings, LED brightness and LED colour, each
 * an integer asset limited to 0 or 1. Its JSON combines these two fields with the base module
 * fields. OnGetSerializedParameter fills its own keys and then passes the same object to
 * GetSinJson from BaseSin before returning it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Common
{
    /// <summary>
    /// Push button with four keys: LED brightness (0 low, 1 high) and colour (0 white, 1 blue),
    /// the codes of its editor's lists.
    /// </summary>
    public class Ls4PushButton : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedColor = "LedColor";

        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedColor => GetManagedAsset(AssetLedColor) as AssetInt;

        /// <summary>
        /// The system name is fixed to "LS4PushButton" for every instance; only id and owner vary.
        /// </summary>
        public Ls4PushButton(int id, int ownerId) : base(id, ownerId, "LS4PushButton")
        {
            // Both assets pass true for the two flags, where the status options pass false.
            // Brightness defaults to 1 (high) and colour to 0 (white).
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 1));
            AddManagedAsset(new AssetInt(AssetLedColor, true, true, 0, 1, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new Ls4PushButtonJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedColor = LedColor.Value,
            };
            // Called after the module's own fields are set, on the same object, so anything the
            // base code fills ends up beside brightness and ledcolor in the returned JSON.
            GetSinJson(this, json);
            return json;
        }
    }

    public class Ls4PushButtonJson : BaseSinJson
    {
        public Ls4PushButtonJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Lowercase keys differ from the short keys of the function status options; renaming a
        /// property leaves them unchanged.
        /// </summary>
        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        [JsonProperty("ledcolor")]
        public int LedColor { get; set; }
    }
}
