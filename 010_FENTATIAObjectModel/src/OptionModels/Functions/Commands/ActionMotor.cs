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

        public int Action { get; set; }
        public int Position { get; set; }
        public int Tilt { get; set; }
        public int Step { get; set; }
        public int ActionDigital { get; set; }
        public int Disable { get; set; }
        public int DisableFlags { get; set; }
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
