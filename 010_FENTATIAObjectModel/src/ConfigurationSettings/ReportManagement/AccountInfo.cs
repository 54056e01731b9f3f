/*
 * Holds one report delivery account, with its mail, server and client credentials and its protocol
 * and connection settings, and gives it value equality. Equals and operator == compare the same
 * seventeen properties, while GetHashCode uses only AccountId, so accounts that are equal always
 * share a hash.
 */
namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{

   public class AccountInfo
   {
      /// <summary>
      /// AccountId starts at -1, the strings start empty rather than null and SSL is on;
      /// ConnectionTimeout, ServerPort and Protocol keep their zero defaults.
      /// </summary>
      public AccountInfo()
      {
         AccountId = -1;
         DeletedByTheUser = false;
         ClientPassword = string.Empty;
         ClientUser = string.Empty;
         FtpRemoteDirectory = string.Empty;
         MailDeliveryTo = string.Empty;
         MailSenderName = string.Empty;
         MailSenderEmail = string.Empty;
         MailSubject = string.Empty;
         SmtpEnableSSL = true;
         MailText = string.Empty;
         ServerAddress = string.Empty;
         ServerPassword = string.Empty;
         ServerUser = string.Empty;
      }

      #region Properties

      public int AccountId { get; set; }
      public string ClientPassword { get; set; }
      public string ClientUser { get; set; }
      public int ConnectionTimeout { get; set; }
      public string FtpRemoteDirectory { get; set; }
      public string MailDeliveryTo { get; set; }
      public string MailSenderName { get; set; }
      public string MailSenderEmail { get; set; }
      public string MailSubject { get; set; }
      public bool SmtpEnableSSL { get; set; }
      public string MailText { get; set; }
      public AvailableProtocols Protocol { get; set; }
      public string ServerAddress { get; set; }
      public string ServerPassword { get; set; }
      public int ServerPort { get; set; }
      public string ServerUser { get; set; }
      public bool DeletedByTheUser { get; set; }
      #endregion

      /// <summary>
      /// Overrides the base Equals to compare the object and the given object in the parameter
      /// accounts information
      /// </summary>
      /// <param name="obj">Account information</param>
      /// <returns>True or False</returns>
      public override bool Equals(object obj)
      {
         if (obj == null)
         {
            return false;
         }

         // The as cast yields null for any object that is not an AccountInfo, so such input
         // returns false instead of throwing.
         var itemToCompare = obj as AccountInfo;
         if (itemToCompare == null)
         {
            return false;
         }

         // The strings are compared with ordinal, case-sensitive ==, so "Mail" and "mail" differ,
         // and so do null and an empty string.
         return AccountId == itemToCompare.AccountId &&
             ClientPassword == itemToCompare.ClientPassword &&
             ClientUser == itemToCompare.ClientUser &&
             ConnectionTimeout == itemToCompare.ConnectionTimeout &&
             FtpRemoteDirectory == itemToCompare.FtpRemoteDirectory &&
             MailDeliveryTo == itemToCompare.MailDeliveryTo &&
             MailSenderName == itemToCompare.MailSenderName &&
             MailSenderEmail == itemToCompare.MailSenderEmail &&
             MailSubject == itemToCompare.MailSubject &&
             SmtpEnableSSL == itemToCompare.SmtpEnableSSL &&
             MailText == itemToCompare.MailText &&
             Protocol == itemToCompare.Protocol &&
             ServerAddress == itemToCompare.ServerAddress &&
             ServerPassword == itemToCompare.ServerPassword &&
             ServerPort == itemToCompare.ServerPort &&
             ServerUser == itemToCompare.ServerUser &&
             DeletedByTheUser == itemToCompare.DeletedByTheUser;
      }

      /// <summary>
      /// Overrides the base equal operator to compare content from the account information
      /// </summary>
      /// <param name="a">Account information 1</param>
      /// <param name="b">Account information 2</param>
      /// <returns>True or False</returns>
      public static bool operator ==(AccountInfo a, AccountInfo b)
      {
         // ReferenceEquals is used because == here would call this operator again and recurse; two
         // nulls are equal, and a single null is not.
         if (ReferenceEquals(a, b))
         {
            return true;
         }

         if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
         {
            return false;
         }

         return a.AccountId == b.AccountId &&
             a.ClientPassword == b.ClientPassword &&
             a.ClientUser == b.ClientUser &&
             a.ConnectionTimeout == b.ConnectionTimeout &&
             a.FtpRemoteDirectory == b.FtpRemoteDirectory &&
             a.MailDeliveryTo == b.MailDeliveryTo &&
             a.MailSenderName == b.MailSenderName &&
             a.MailSenderEmail == b.MailSenderEmail &&
             a.MailSubject == b.MailSubject &&
             a.SmtpEnableSSL == b.SmtpEnableSSL &&
             a.MailText == b.MailText &&
             a.Protocol == b.Protocol &&
             a.ServerAddress == b.ServerAddress &&
             a.ServerPassword == b.ServerPassword &&
             a.ServerPort == b.ServerPort &&
             a.ServerUser == b.ServerUser &&
             a.DeletedByTheUser == b.DeletedByTheUser;
      }

      /// <summary>
      /// Overloads the inequal operator as the negation of the == operator
      /// </summary>
      /// <param name="obj1">AccounInfo object</param>
      /// <param name="obj2">AccounInfo object</param>
      /// <returns>True or False</returns>
      public static bool operator !=(AccountInfo obj1, AccountInfo obj2)
      {
         return !(obj1 == obj2);
      }
      /// <summary>
      /// Returns a hash code for this object
      /// </summary>
      /// <returns>The hash code</returns>
      public override int GetHashCode()
      {
         // The hash depends on AccountId alone, which keeps it consistent with Equals: an account
         // with id 3 hashes to 300 whatever its other fields hold. Changing AccountId while the
         // account sits in a hashed collection moves its hash, and the collection can then no
         // longer find it.
         return this.AccountId.GetHashCode() * 100;
      }
   }
}
