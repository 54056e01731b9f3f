using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Common base type of the links of a function's local group (inputs, commands, outputs):
    /// the UId of the linked element (signal, module or function).
    /// </summary>
    public class BaseLink
    {
        [JsonProperty("Id")]
        public int Id { get; set; }
    }
}
