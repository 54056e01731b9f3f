using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkTestBool" />
    /// </summary>
    public class LinkTestBool: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkTestBool"/> class.
        /// </summary>
        public LinkTestBool()
            : base()
        {
            // The flag starts false and "TB" is written only when it is true.
            TestBool = false;
        }

        /// <summary>
        /// Gets or sets the TestBool
        /// </summary>
        [JsonProperty("TB")]
        public bool TestBool { get; set; }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeTestBool()
        {
            // A missing "TB" on read means false.
            return this.TestBool == true;
        }
    }
}
