using System;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// One SMS (or mail) action of the SMS command option: the number it is sent to or received
    /// from, its text, and the function command it stands for, as the SMS setup window fills it.
    /// </summary>
    [Serializable]
    public class SmsConfigurationOptions
    {
        public string TelephoneNumber { get; set; }

        public string TelephoneNumberToDisplay { get; set; }

        public string MessageText { get; set; }

        public int SelectedIndexAction { get; set; }

        public string SelectedActionString { get; set; }

        public string SelectedActionStringToDisplay { get; set; }

        public int SelectedCommandValue { get; set; }

        public int ParameterId { get; set; }

        public int FxId { get; set; }
    }
}
