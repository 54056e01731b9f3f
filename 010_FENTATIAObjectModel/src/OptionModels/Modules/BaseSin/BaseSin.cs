using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules.BaseSin
{
    /// <summary>
    /// Option of a module addressed on the bus by its SIN (serial identification number).
    /// </summary>
    public class BaseSin : ModuleOptionBase
    {
        public const string AssetSin = "Sin";
        public const string AssetSa = "Sa";

        public AssetInt Sin => GetManagedAsset(AssetSin) as AssetInt;

        /// <summary>
        /// Short address of the module on its bus.
        /// </summary>
        public AssetInt Sa => GetManagedAsset(AssetSa) as AssetInt;

        public BaseSin(int id, int ownerId, string sysName)
            : base(id, ownerId, sysName)
        {
            AddManagedAsset(new AssetInt(AssetSin, true, false));
            AddManagedAsset(new AssetInt(AssetSa, true, false, 0, 255, 0));
        }

        /// <summary>
        /// Copies the module fields of the option into its Json form
        /// </summary>
        public static void GetSinJson(BaseSin source, BaseSinJson destination)
        {
            destination.Sin = source.Sin.Value;
            destination.Sa = source.Sa.Value;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new BaseSinJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value);
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Json form of a module option addressed by its SIN.
    /// </summary>
    public class BaseSinJson : JSonParameter
    {
        public BaseSinJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [Newtonsoft.Json.JsonProperty("sin")]
        public int Sin { get; set; }

        [Newtonsoft.Json.JsonProperty("sa")]
        public int Sa { get; set; }
    }
}
