/*
 * One editable row of the mail receiver list, copied from a MailReceiverElement or created blank
 * with a given Id. Selected starts false and marks whether the function notifies this receiver.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;

namespace FENTATIA.UI.FunctionManagers.Components.MailReceiver
{
    public class MailReceiverRow
    {
        public MailReceiverRow(MailReceiverElement e)
        {
            Id = e.Id;
            Name = e.Name;
            Mail = e.Mail;
            Selected = false;
        }

        public MailReceiverRow(int id)
        {
            Id = id;
            Name = "";
            Mail = "";
            Selected = false;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Mail { get; set; }

        public bool Selected { get; set; }
    }
}
