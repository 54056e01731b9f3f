/*
 * Top level of the upgrade version file, mapped by Newtonsoft.Json from name, version and updates.
 * Updates stays a raw JArray because Server decodes it only when version is 0.2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENTATIA.Model.WorkSpace.Upgrade.JsonRule
{
    public class JsonVersion
    {

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("updates")]
        public JArray Updates { get; set; }

    }
}
