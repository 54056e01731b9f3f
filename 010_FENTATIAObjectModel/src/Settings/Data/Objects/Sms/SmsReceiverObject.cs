/*
 * Holds the list of SMS receivers, each with an id, a name, a phone number and a password of its
 * own. The list starts empty, and nothing here keeps ids unique.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.Sms
{
    public class SmsElement
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Password { get; set; }
    }

    public class SmsReceiverObject
    {
        public SmsReceiverObject()
        {
            Receivers = new List<SmsElement>();
        }

        public List<SmsElement> Receivers { get; set; }
    }
}
