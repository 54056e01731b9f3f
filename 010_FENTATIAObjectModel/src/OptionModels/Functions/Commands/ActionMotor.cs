using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload of a motor: the action with its position, tilt and step, the digital action
    /// and the disable/enable words.
    /// </summary>
    public class ActionMotor : BaseAction
    {
        public ActionMotor()
        {
        }

        public ActionMotor(int action, int position)
        {
            Action = action;
            Position = position;
        }

        [JsonProperty("val")]
        public int Action { get; set; }
        [JsonProperty("p")]
        public int Position { get; set; }
        [JsonProperty("t")]
        public int Tilt { get; set; }
        [JsonProperty("s")]
        public int Step { get; set; }
        [JsonProperty("da")]
        public int ActionDigital { get; set; }
        [JsonProperty("dis")]
        public int Disable { get; set; }
        [JsonProperty("df")]
        public int DisableFlags { get; set; }
        [JsonProperty("en")]
        public int Enable { get; set; }

        /// <summary>
        /// Copies the values of another command; a null source leaves the values as they are.
        /// </summary>
        public void Load(ActionMotor source)
        {
            if (source == null)
                return;

            Action = source.Action;
            Position = source.Position;
            Tilt = source.Tilt;
            Step = source.Step;
            ActionDigital = source.ActionDigital;
            Disable = source.Disable;
            DisableFlags = source.DisableFlags;
            Enable = source.Enable;
        }
    }
}
