/*
 * Holds the read-only live status of an SMS/mail function as ten managed assets and moves it to
 * and from a compact Json form. The constructor registers the assets under the Asset* names, and
 * the typed properties look them up by the same names on every access. OnGetSerializedParameter
 * copies current values into SmsMailStatusJson, OnUpdateFromSerializedObject parses incoming Json
 * and pushes each field into its asset as live data, and OnGetTagInfo exposes the integer assets
 * as tags. Adding a field means touching the constant, property, constructor, both Json paths and
 * the Json class together.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmsMail
{
    /// <summary>
    /// Live, read-only status of the SMS/mail function: state, flags, the remaining delay before the
    /// next message, the time of the last notification and, per channel, the result, time and
    /// message of the last test.
    /// </summary>
    public class SmsMailStatus : FunctionOptionBase
    {
        /// <summary>
        /// These strings name the managed assets and are reused verbatim as the tag names in
        /// OnGetTagInfo, so changing one renames both.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTimerDelay = "TimerDelay";
        public const string AssetLastNotification = "LastNotification";
        public const string AssetMailTestResult = "MailTestResult";
        public const string AssetMailLastTest = "MailLastTest";
        public const string AssetMailTestMessage = "MailTestMessage";
        public const string AssetSmsTestResult = "SmsTestResult";
        public const string AssetSmsLastTest = "SmsLastTest";
        public const string AssetSmsTestMessage = "SmsTestMessage";

        /// <summary>
        /// Lookups run by name on every access; the as cast gives null if the asset under that name
        /// is missing or of another asset type, so the two test messages must stay AssetString.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt TimerDelay => GetManagedAsset(AssetTimerDelay) as AssetInt;
        public AssetInt LastNotification => GetManagedAsset(AssetLastNotification) as AssetInt;
        public AssetInt MailTestResult => GetManagedAsset(AssetMailTestResult) as AssetInt;
        public AssetInt MailLastTest => GetManagedAsset(AssetMailLastTest) as AssetInt;
        public AssetString MailTestMessage => GetManagedAsset(AssetMailTestMessage) as AssetString;
        public AssetInt SmsTestResult => GetManagedAsset(AssetSmsTestResult) as AssetInt;
        public AssetInt SmsLastTest => GetManagedAsset(AssetSmsLastTest) as AssetInt;
        public AssetString SmsTestMessage => GetManagedAsset(AssetSmsTestMessage) as AssetString;

        public SmsMailStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are shown in hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetTimerDelay, false, false, 0, 86399, 0, FormatEnum.EngTimeSec, "EngTimeSec", Localization.Keys.Function.SmsMail.Status.TimerDelay));
            // 2147483647 is int.MaxValue, the largest value the int field can hold; the three
            // timestamp fields use it with Epoch formatting.
            AddManagedAsset(new AssetInt(AssetLastNotification, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.SmsMail.Status.LastNotification));
            // Test results are small codes from 0 to 3, for mail here and for SMS below.
            AddManagedAsset(new AssetInt(AssetMailTestResult, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.SmsMail.Status.MailTestResult));
            AddManagedAsset(new AssetInt(AssetMailLastTest, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.SmsMail.Status.MailLastTest));
            AddManagedAsset(new AssetString(AssetMailTestMessage, false, false, string.Empty, Localization.Keys.Function.SmsMail.Status.MailTestMessage));
            AddManagedAsset(new AssetInt(AssetSmsTestResult, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.SmsMail.Status.SmsTestResult));
            AddManagedAsset(new AssetInt(AssetSmsLastTest, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.SmsMail.Status.SmsLastTest));
            AddManagedAsset(new AssetString(AssetSmsTestMessage, false, false, string.Empty, Localization.Keys.Function.SmsMail.Status.SmsTestMessage));
        }

        /// <summary>
        /// Builds the outgoing Json from a snapshot of the current asset values plus the option's
        /// system name, owner id and parameter id.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SmsMailStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                TimerDelay = TimerDelay.Value,
                LastNotification = LastNotification.Value,
                MailTestResult = MailTestResult.Value,
                MailLastTest = MailLastTest.Value,
                MailTestMessage = MailTestMessage.Value,
                SmsTestResult = SmsTestResult.Value,
                SmsLastTest = SmsLastTest.Value,
                SmsTestMessage = SmsTestMessage.Value,
            };
        }

        /// <summary>
        /// Applies a status received as Json: the content is parsed into SmsMailStatusJson and
        /// every field is pushed into its asset with UpdateLiveData, in declaration order.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys absent from the content leave their fields at the default, 0 for the integers
            // and null for the two messages, and those defaults are still written into the assets
            // below.
            SmsMailStatusJson st = JsonConvert.DeserializeObject<SmsMailStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            TimerDelay.UpdateLiveData(st.TimerDelay);
            LastNotification.UpdateLiveData(st.LastNotification);
            MailTestResult.UpdateLiveData(st.MailTestResult);
            MailLastTest.UpdateLiveData(st.MailLastTest);
            MailTestMessage.UpdateLiveData(st.MailTestMessage);
            SmsTestResult.UpdateLiveData(st.SmsTestResult);
            SmsLastTest.UpdateLiveData(st.SmsLastTest);
            SmsTestMessage.UpdateLiveData(st.SmsTestMessage);
        }

        /// <summary>
        /// Only the eight integer assets are listed as tags; the two test messages travel only in
        /// the Json.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetTimerDelay, TimerDelay),
                new TagJsonInfo(AssetLastNotification, LastNotification),
                new TagJsonInfo(AssetMailTestResult, MailTestResult),
                new TagJsonInfo(AssetMailLastTest, MailLastTest),
                new TagJsonInfo(AssetSmsTestResult, SmsTestResult),
                new TagJsonInfo(AssetSmsLastTest, SmsLastTest),
            };
        }
    }

    /// <summary>
    /// Json of SmsMailStatus: short keys, chosen (no file names them).
    /// </summary>
    public class SmsMailStatusJson : JSonParameter
    {
        /// <summary>
        /// The three base values are the system name, owner id and parameter id that
        /// OnGetSerializedParameter passes in.
        /// </summary>
        public SmsMailStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The short keys are the wire names, so renaming one stops content written with the old
        /// key from being read; they are only unique within this class, as td means the disable
        /// timer in FnSwitchStatusJson.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("td")]
        public int TimerDelay { get; set; }

        [JsonProperty("ln")]
        public int LastNotification { get; set; }

        [JsonProperty("mr")]
        public int MailTestResult { get; set; }

        [JsonProperty("ml")]
        public int MailLastTest { get; set; }

        [JsonProperty("mm")]
        public string MailTestMessage { get; set; }

        [JsonProperty("sr")]
        public int SmsTestResult { get; set; }

        [JsonProperty("sl")]
        public int SmsLastTest { get; set; }

        [JsonProperty("sm")]
        public string SmsTestMessage { get; set; }
    }
}
