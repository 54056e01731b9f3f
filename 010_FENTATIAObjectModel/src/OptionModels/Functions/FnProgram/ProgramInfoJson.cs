/*
 * Carries the program's custom icon name under the JSON key "ico", next to the fields passed to
 * JSonParameter.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    public class ProgramInfoJson : JSonParameter
    {
        public ProgramInfoJson(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        { }
        [JsonProperty(PropertyName = "ico")]
        public string CustomIcon { get; set; }
    }
}
