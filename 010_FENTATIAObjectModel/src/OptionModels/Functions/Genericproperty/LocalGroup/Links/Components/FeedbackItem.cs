using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components
{
    /// <summary>
    /// Defines the <see cref="FeedbackItem" />
    /// </summary>
    public class FeedbackItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackItem"/> class.
        /// </summary>
        public FeedbackItem()
        {
            // With Mode 0, nothing is serialized, so a default item writes as {}.
            State = 0;
            Mode = 0;
            Blinks = 0;
            Ton = 0;
            Toff = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackItem"/> class.
        /// </summary>
        /// <param name="state">The state</param>
        /// <param name="mode">The mode</param>
        /// <param name="blinks">The blink count</param>
        /// <param name="ton">Time on</param>
        /// <param name="toff">Time off</param>
        public FeedbackItem(int state, int mode, int blinks, int ton, int toff)
        {
            State = state;
            Mode = mode;
            Blinks = blinks;
            Ton = ton;
            Toff = toff;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackItem"/> class.
        /// </summary>
        /// <param name="state">The state</param>
        /// <param name="mode">The mode</param>
        public FeedbackItem(int state, int mode)
        {
            // Blinks, Ton and Toff start at 0. They are written only in modes 5 or 6, so the zeros
            // do not appear in the JSON.
            State = state;
            Mode = mode;
            Blinks = 0;
            Ton = 0;
            Toff = 0;
        }

        /// <summary>
        /// Gets or sets the State
        /// </summary>
        [JsonProperty("S")]
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the Mode
        /// </summary>
        [JsonProperty("M")]
        public int Mode { get; set; }

        /// <summary>
        /// Gets or sets the Blinks
        /// </summary>
        [JsonProperty("B")]
        public int Blinks { get; set; }

        /// <summary>
        /// Gets or sets the Ton
        /// </summary>
        [JsonProperty("N")]
        public int Ton { get; set; }

        /// <summary>
        /// Gets or sets the Toff
        /// </summary>
        [JsonProperty("F")]
        public int Toff { get; set; }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeState()
        {
            // State depends on Mode, not on its own value. In mode 0 even a nonzero State is
            // dropped from the JSON.
            return Mode != 0;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeMode()
        {
            return Mode != 0;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeBlinks()
        {
            // Blinks is written only when Mode is 5. In any other mode it is dropped and reads
            // back as 0.
            return Mode == 5;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeTon()
        {
            // Ton and Toff are written only when Mode is 6. In every other mode both are left out.
            return Mode == 6;
        }

        /// <summary>
        /// Conditionally serializes
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeToff()
        {
            return Mode == 6;
        }

    }
}
