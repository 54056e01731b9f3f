using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Temperature zone action object json
    /// </summary>
    public class TemperatureZoneActionJSon : JSonParameter
    {
        /// <summary>
        /// Field action
        /// </summary>
        public const string FieldAction = "val";

        /// <summary>
        /// Field heating setpoint selection
        /// </summary>
        public const string FieldHeatingSpSel = "hs";

        /// <summary>
        /// Field heating S1
        /// </summary>
        public const string FieldHeatingS1 = "hs1";

        /// <summary>
        /// Field heating S2
        /// </summary>
        public const string FieldHeatingS2 = "hs2";

        /// <summary>
        /// Field heating S3
        /// </summary>
        public const string FieldHeatingS3 = "hs3";

        /// <summary>
        /// Field heating offset
        /// </summary>
        public const string FieldHeatingOffset = "ho";

        /// <summary>
        /// Field heating fan speed mode
        /// </summary>
        public const string FieldHeatingFanSpeedMode = "hf";

        /// <summary>
        /// Field cooling setpoint selection
        /// </summary>
        public const string FieldCoolingSpSel = "cs";

        /// <summary>
        /// Field cooling S1
        /// </summary>
        public const string FieldCoolingS1 = "cs1";

        /// <summary>
        /// Field cooling S2
        /// </summary>
        public const string FieldCoolingS2 = "cs2";

        /// <summary>
        /// Field cooling S3
        /// </summary>
        public const string FieldCoolingS3 = "cs3";

        /// <summary>
        /// Field cooling offset
        /// </summary>
        public const string FieldCoolingOffset = "co";

        /// <summary>
        /// Field cooling fan speed mode
        /// </summary>
        public const string FieldCoolingFanSpeedMode = "cf";

        /// <summary>
        /// Field disable
        /// </summary>
        public const string FieldDisable = "d";

        /// <summary>
        /// Initialize a new instance of <see cref="TemperatureZoneActionJSon"/> class
        /// </summary>
        /// <param name="sysName">The system name of the asset</param>
        /// <param name="ownerId">The owner id of the asset</param>
        /// <param name="uId">The unique id inside the owner</param>
        public TemperatureZoneActionJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }



        /// <summary>
        /// Action field
        /// </summary>
        [JsonProperty(FieldAction)]
        public int Action
        {
            // Serialized under the short key "val", not "Action". Consumers read the short names
            // from the Field* constants, so changing a constant changes the wire format.
            get; set;
        }

        /// <summary>
        /// Heating setpoint selection
        /// </summary>
        [JsonProperty(FieldHeatingSpSel)]
        public int HeatingSpSel
        {
            get; set;
        }

        /// <summary>
        /// Heating S1
        /// </summary>
        [JsonProperty(FieldHeatingS1)]
        public string? HeatingS1
        {
            // Carried as a string holding an invariant-culture number, not as a JSON number.
            // Readers have to parse it with the invariant culture.
            get; set;
        }

        /// <summary>
        /// Heating S2
        /// </summary>
        [JsonProperty(FieldHeatingS2)]
        public string? HeatingS2
        {
            get; set;
        }

        /// <summary>
        /// Heating S3
        /// </summary>
        [JsonProperty(FieldHeatingS3)]
        public string? HeatingS3
        {
            get; set;
        }

        /// <summary>
        /// Heating offset Field
        /// </summary>
        [JsonProperty(FieldHeatingOffset)]
        public string? HeatingOffset
        {
            // The offset is an invariant-culture string like the setpoints; when it comes from the
            // asset its value lies between -50 and 100.
            get; set;
        }

        /// <summary>
        /// Heating fan speed mode Field
        /// </summary>
        [JsonProperty(FieldHeatingFanSpeedMode)]
        public int HeatingFanSpeedMode
        {
            // The fan speed mode stays a plain integer, since it is a selection and not a measured
            // value.
            get; set;
        }

        /// <summary>
        /// Cooling setpoint selection
        /// </summary>
        [JsonProperty(FieldCoolingSpSel)]
        public int CoolingSpSel
        {
            get; set;
        }

        /// <summary>
        /// Cooling S1
        /// </summary>
        [JsonProperty(FieldCoolingS1)]
        public string? CoolingS1
        {
            // The cooling setpoints use the same string encoding as the heating ones, under the
            // keys "cs1" to "cs3".
            get; set;
        }

        /// <summary>
        /// Cooling S2
        /// </summary>
        [JsonProperty(FieldCoolingS2)]
        public string? CoolingS2
        {
            get; set;
        }

        /// <summary>
        /// Cooling S3
        /// </summary>
        [JsonProperty(FieldCoolingS3)]
        public string? CoolingS3
        {
            get; set;
        }

        /// <summary>
        /// Cooling offset Field
        /// </summary>
        [JsonProperty(FieldCoolingOffset)]
        public string? CoolingOffset
        {
            get; set;
        }

        /// <summary>
        /// Cooling fan speed mode Field
        /// </summary>
        [JsonProperty(FieldCoolingFanSpeedMode)]
        public int CoolingFanSpeedMode
        {
            get; set;
        }

        /// <summary>
        /// Disable Field
        /// </summary>
        [JsonProperty(FieldDisable)]
        public int Disable
        {
            // The disable value is seconds into the day, from 0 to 86399, written as an integer
            // under the key "d".
            get; set;
        }
    }
}
