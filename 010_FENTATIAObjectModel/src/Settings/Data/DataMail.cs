/*
 * Holds the mail-sending settings, stored as JSON under the short keys given by each JsonProperty.
 * The constructor sets every property, so keys missing from a stored document keep these defaults:
 * mail disabled, empty server and account texts, port 587, a timeout of 5, no retries, a queue
 * time of 5 and a queue limit of 30.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public class DataMail : BaseData
    {
        public DataMail()
        {
            EnableMail = false;
            Sender = "";
            SenderMail = "";
            ServerSMTP = "";
            Username = "";
            Password = "";
            Subject = "";
            // Created here so the receiver list is empty, never null, until settings are loaded.
            Object = new MailReceiverObject();
            ServerPort = 587;
            Timeout = 5;
            EnableCert = true;
            MailRetry = 0;
            MailQueueTime = 5;
            MailMaxQueue = 30;
        }
        /// <summary>
        /// The JSON key, not the C# name, is what is stored; renaming a property is harmless, but
        /// changing a key leaves existing stored values unread and falling back to the constructor
        /// defaults.
        /// </summary>
        [JsonProperty("ema")] public bool EnableMail { get; set; }
        [JsonProperty("sub")] public string Subject { get; set; }
        [JsonProperty("sen")] public string Sender { get; set; }
        [JsonProperty("sma")] public string SenderMail { get; set; }
        [JsonProperty("ser")] public string ServerSMTP { get; set; }
        [JsonProperty("una")] public string Username { get; set; } // User name
        [JsonProperty("psw")] public string Password { get; set; } // Password 
        [JsonProperty("prt")] public int ServerPort { get; set; } // SMTP Port
        [JsonProperty("tmo")] public int Timeout { get; set; } // SMTP timeout
        [JsonProperty("ece")] public bool EnableCert { get; set; } // SSL Cert

        /// <summary>
        /// The receivers are stored as one nested object under "rec", not as a bare list.
        /// </summary>
        [JsonProperty("rec")] public MailReceiverObject Object { get; set; } // Mail receivers

        [JsonProperty("sre")] public int MailRetry { get; set; } // Mail Retry
        [JsonProperty("sqt")] public int MailQueueTime { get; set; } // Mail queue time
        [JsonProperty("smq")] public int MailMaxQueue { get; set; } // Mail max queue
    }
}
