/*
 * One update rule of a 0.2 version file; Server.GetNewRelease may split the operator prefix off
 * InstalledVersion into Compare.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.WorkSpace.Upgrade.JsonRule.V02
{
    public class RuleUpdate
    {

        [JsonProperty("installed_version")]
        public string InstalledVersion { get; set; }

        [JsonProperty("next_version")]
        public string NextVersion { get; set; }

        [JsonProperty("compare")]
        public string Compare { get; set; }
    }
}
