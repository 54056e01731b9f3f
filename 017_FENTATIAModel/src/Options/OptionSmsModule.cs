using System;
using System.Collections.ObjectModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The settings of an SMS module: its password and the phone numbers of its contacts, which
    /// the SmsModule editor lists.
    /// </summary>
    [Serializable]
    public class OptionSmsModule : Option
    {
        public OptionSmsModule(IElement owner = null) : base(OptionFamilies.Module_SMS, owner) { }

        public string Password { get; set; } = string.Empty;

        public ObservableCollection<string> PhoneNumbers { get; } = new ObservableCollection<string>();

        public override void Reset()
        {
            Password = string.Empty;
            PhoneNumbers.Clear();
        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }
}
