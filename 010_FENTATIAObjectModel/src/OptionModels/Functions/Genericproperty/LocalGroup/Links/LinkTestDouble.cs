using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTestDouble" />
    /// </summary>
    public class LinkTestDouble: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTestDouble"/> class.
        /// </summary>
        public LinkTestDouble()
            : base()
        {
            // "TD" has no ShouldSerialize method and is always written, even when it is 0.
            TestDouble = 0;
        }

        /// <summary>
        /// Gets or sets the TestDouble
        /// </summary>
        [JsonProperty("TD")]
        public double TestDouble { get; set; }
    }
}
