/*
 * Holds the modem settings: activation and mode, periodic and ping-based reset, 4G and the APN
 * with its login, roaming, PPP authentication and PDP context, and SMS delivery with its
 * receivers, retries and queue limits. Each JsonProperty gives the stored key, and the constructor
 * sets every property so missing keys keep its defaults. Several keys match those in DataMail,
 * which does not clash because each class is stored on its own.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.Sms;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public class DataModem : BaseData
    {
        public DataModem()
        {
            Activation = 0;
            Mode = 0;
            PeriodicReset = 0;
            PingReset = false;
            Enable4G = false;
            APN = "";
            Username = "";
            Password = "";
            SmsPassword = "";
            PingUrl = "";
            // Created here so the receiver list is empty, never null, until settings are loaded.
            Object = new SmsReceiverObject();
            SmsRetry = 0;
            SmsQueueTime = 5;
            SmsMaxQueue = 30;
            SmsMulti = true;
            Roaming = false;
            // These two are the only defaults in the constructor other than 0, 5, 30 and the
            // boolean flags; they are kept as given.
            PppAuth = 3;
            PdpContextt = 1;
        }

        [JsonProperty("mod")] public int Mode { get; set; }
        [JsonProperty("act")] public int Activation { get; set; }
        [JsonProperty("pre")] public int PeriodicReset { get; set; }
        [JsonProperty("pin")] public bool PingReset { get; set; }
        [JsonProperty("url")] public string PingUrl { get; set; }
        [JsonProperty("e4g")] public bool Enable4G { get; set; }
        [JsonProperty("apn")] public string APN { get; set; }
        [JsonProperty("una")] public string Username { get; set; }
        [JsonProperty("psw")] public string Password { get; set; }
        [JsonProperty("spw")] public string SmsPassword { get; set; }

        /// <summary>
        /// Stored under "srec", while DataMail stores its receivers under "rec".
        /// </summary>
        [JsonProperty("srec")] public SmsReceiverObject Object { get; set; }

        [JsonProperty("sre")] public int SmsRetry { get; set; }
        [JsonProperty("sqt")] public int SmsQueueTime { get; set; }
        [JsonProperty("smq")] public int SmsMaxQueue { get; set; }
        [JsonProperty("smu")] public bool SmsMulti { get; set; }
        [JsonProperty("roa")] public bool Roaming { get; set; }
        [JsonProperty("aut")] public int PppAuth { get; set; }
        /// <summary>
        /// The doubled letter in the name is part of the name; code must refer to it exactly as
        /// spelled here.
        /// </summary>
        [JsonProperty("pdp")] public int PdpContextt { get; set; }
    }
}
