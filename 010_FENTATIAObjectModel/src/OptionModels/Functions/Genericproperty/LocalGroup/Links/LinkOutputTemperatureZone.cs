using Newtonsoft.Json;
namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links
{
    /// <summary>
    /// Defines the <see cref="LinkOutputTemperatureZone" />
    /// </summary>
    public class LinkOutputTemperatureZone: BaseLink
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkOutputTemperatureZone"/> class.
        /// </summary>
        public LinkOutputTemperatureZone()
            : base()
        {
            // Heat False
            Heat = false;
            // Cool False
            Cool = false;
            // SpeedHeat1 False
            SpeedHeat1 = false;
            // SpeedHeat2 False
            SpeedHeat2 = false;
            // SpeedHeat3 False
            SpeedHeat3 = false;
            // SpeedCool1 False
            SpeedCool1 = false;
            // SpeedCool2 False
            SpeedCool2 = false;
            // SpeedCool3 False
            SpeedCool3 = false;
            // Inverted False
            Inverted = false;
        }

        /// <summary>
        /// Gets or sets the Heat
        /// </summary>
        [JsonProperty("Heat")]
        public bool Heat { get; set; }

        /// <summary>
        /// Gets or sets the Cools
        /// </summary>
        [JsonProperty("Cool")]
        public bool Cool { get; set; }

        /// <summary>
        /// Gets or sets the SpeedHeat1
        /// </summary>
        [JsonProperty("SH1")]
        public bool SpeedHeat1 { get; set; }

        /// <summary>
        /// Gets or sets the SpeedHeat2
        /// </summary>
        [JsonProperty("SH2")]
        public bool SpeedHeat2 { get; set; }

        /// <summary>
        /// Gets or sets the SpeedHeat3
        /// </summary>
        [JsonProperty("SH3")]
        public bool SpeedHeat3 { get; set; }

        /// <summary>
        /// Gets or sets the SpeedCool1
        /// </summary>
        [JsonProperty("SC1")]
        public bool SpeedCool1 { get; set; }

        /// <summary>
        /// Gets or sets the SpeedCool2
        /// </summary>
        [JsonProperty("SC2")]
        public bool SpeedCool2 { get; set; }

        /// <summary>
        /// Gets or sets the SpeedCool3
        /// </summary>
        [JsonProperty("SC3")]
        public bool SpeedCool3 { get; set; }

        /// <summary>
        /// Gets or sets the Inverted
        /// </summary>
        [JsonProperty("Inv")]
        public bool Inverted { get; set; }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeHeat()
        {
            // Each of the nine flags below is written only when true. A missing key on read
            // therefore means false, which matches the constructor default.
            return this.Heat == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeCool()
        {
            return this.Cool == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedHeat1()
        {
            // Speed stages are written one flag at a time, so any mix of SH1 to SH3 can appear;
            // nothing here keeps them exclusive.
            return this.SpeedHeat1 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedHeat2()
        {
            return this.SpeedHeat2 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedHeat3()
        {
            return this.SpeedHeat3 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedCool1()
        {
            // Cooling stages follow the same rule as heating: "SC1" to "SC3" are each written only
            // when set.
            return this.SpeedCool1 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedCool2()
        {
            return this.SpeedCool2 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeSpeedCool3()
        {
            return this.SpeedCool3 == true;
        }

        /// <summary>
        /// Conditionally serialize
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public bool ShouldSerializeInverted()
        {
            // Only a true value is written, so "Inv" is absent when false.
            return this.Inverted == true;
        }
    }
}
