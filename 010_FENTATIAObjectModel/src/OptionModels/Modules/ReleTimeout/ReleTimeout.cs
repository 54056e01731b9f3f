/*
 * Holds a relay's single communication timeout code as a managed asset and writes it into its JSON
 * parameter, with GetSinJson filling the rest of that object before it is returned.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.ReleTimeout
{
    /// <summary>
    /// Relay with a communication timeout, kept as its editor's code: 0 disabled, 1 to 5 for 5,
    /// 10, 20, 30 and 60 s.
    /// </summary>
    public class ReleTimeout : BaseSin.BaseSin
    {
        public const string AssetTimeout = "Timeout";

        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;

        public ReleTimeout(int id, int ownerId) : base(id, ownerId, "ReleTimeout")
        {
            // The code spans 0 to 5 and starts at 0 (disabled); 5, for example, stands for 60 s.
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 5, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ReleTimeoutJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Timeout = Timeout.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    public class ReleTimeoutJson : BaseSinJson
    {
        public ReleTimeoutJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Carries the code itself, not seconds.
        /// </summary>
        [JsonProperty("timeout")]
        public int Timeout { get; set; }
    }
}
