using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules.BaseSin
{
    /// <summary>
    /// Option of a module addressed on the bus by its SIN (serial identification number).
    /// </summary>
    public class BaseSin : ModuleOptionBase
    {
        public const string AssetSin = "Sin";

        public AssetInt Sin => GetManagedAsset(AssetSin) as AssetInt;

        public BaseSin(int id, int ownerId, string sysName)
            : base(id, ownerId, sysName)
        {
            AddManagedAsset(new AssetInt(AssetSin, true, false));
        }

        /// <summary>
        /// Copies the module fields of the option into its Json form
        /// </summary>
        public static void GetSinJson(BaseSin source, BaseSinJson destination)
        {
            destination.Sin = source.Sin.Value;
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
    }
}
