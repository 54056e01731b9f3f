/*
 * Describes a PIR sensor module with two settings, LED brightness (0 or 1) and blue LED mode (0 to
 * 3), as integer assets. Its JSON combines these two fields with the base module fields.
 * OnGetSerializedParameter fills its own keys and then passes the same object to GetSinJson from
 * BaseSin before returning it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Common
{
    /// <summary>
    /// PIR sensor with a blue LED: brightness (0 low, 1 high) and the blue LED mode (0 off,
    /// 1 presence, 2 movement, 3 alarm), the codes of its editor's lists.
    /// </summary>
    public class PirBlue : BaseSin.BaseSin
    {
        public const string AssetBrightness = "Brightness";
        public const string AssetLedBlue = "LedBlue";

        public AssetInt Brightness => GetManagedAsset(AssetBrightness) as AssetInt;
        public AssetInt LedBlue => GetManagedAsset(AssetLedBlue) as AssetInt;

        /// <summary>
        /// The system name is fixed to "PirBlue" for every instance; only id and owner vary.
        /// </summary>
        public PirBlue(int id, int ownerId) : base(id, ownerId, "PirBlue")
        {
            // Brightness defaults to 1 (high). LedBlue spans the four modes and defaults to 0, so
            // a new sensor starts with the blue LED off.
            AddManagedAsset(new AssetInt(AssetBrightness, true, true, 0, 1, 1));
            AddManagedAsset(new AssetInt(AssetLedBlue, true, true, 0, 3, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PirBlueJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Brightness = Brightness.Value,
                LedBlue = LedBlue.Value,
            };
            // Runs after brightness and ledblue are set, on the same object, so whatever the base
            // code adds is returned alongside them.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PirBlueJson : BaseSinJson
    {
        public PirBlueJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These lowercase keys are the wire names of the two settings; renaming a property leaves
        /// them unchanged.
        /// </summary>
        [JsonProperty("brightness")]
        public int Brightness { get; set; }

        [JsonProperty("ledblue")]
        public int LedBlue { get; set; }
    }
}
