using System.Collections.ObjectModel;

namespace FENTATIA.Model.AccessPolicies
{
    /// <summary>
    /// A user account of the controller. The SMS and mail function wizards edit the default
    /// administrator's phone numbers and mail addresses, the SMS serializer writes its account id.
    /// Only the members callers use are written.
    /// </summary>
    public class ShUser
    {
        public int AccountId { get; set; }

        public ObservableCollection<string> PhoneNumbers { get; } = new ObservableCollection<string>();

        public ObservableCollection<string> MailAddress { get; } = new ObservableCollection<string>();
    }
}
