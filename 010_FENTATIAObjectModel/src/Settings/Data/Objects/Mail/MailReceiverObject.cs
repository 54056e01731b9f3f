/*
 * Holds the list of mail receivers, each with an id, a name and an address. The list starts empty;
 * elements have no constructor, so their text starts as null.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.Mail
{
    public class MailReceiverElement
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Mail { get; set; }
    }

    public class MailReceiverObject
    {
        public MailReceiverObject()
        {
            Receivers = new List<MailReceiverElement>();
        }

        public List<MailReceiverElement> Receivers { get; set; }
    }
}
