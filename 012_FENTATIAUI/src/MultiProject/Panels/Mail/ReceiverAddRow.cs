/*
 * Grid row for one mail receiver: its Id, Name and Mail address, built either from a stored
 * MailReceiverElement or blank for a new entry.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;

namespace FENTATIA.UI.MultiProject.Panels.Mail;

public class ReceiverAddRow
{
    public ReceiverAddRow(MailReceiverElement e)
    {
        Id = e.Id;
        Name = e.Name;
        Mail = e.Mail;
        Selected = false;
    }

    /// <summary>
    /// A new row gets empty strings rather than null for Name and Mail, and it is not selected.
    /// </summary>
    public ReceiverAddRow(int id)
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
