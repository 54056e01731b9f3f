// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        /// <summary>
        /// Each nested class groups the keys of one kind of entry, so the same word can serve two
        /// kinds. Enable, for example, appears in both Action and Parameters.Receiver. Code refers
        /// to a key through its full class path, and that path is what tells such keys apart.
        /// </summary>
        public static class SmsMail
        {
            public static class DefaultNames
            {
                /// <summary>
                /// These fields are static readonly, so each Key is converted from its string once,
                /// when the class's static fields are first initialized. Every reader then shares
                /// that one value.
                /// </summary>
                public static readonly Key Name = "Name";
                public static readonly Key Description = "Description";
            }

            public static class Action
            {
                public static readonly Key Enable = "Enable";
                public static readonly Key Disable = "Disable";
                public static readonly Key MailTest = "MailTest";
                public static readonly Key SmsTest = "SmsTest";
            }

            public static class State
            {
                /// <summary>
                /// The S01_ to S03_ prefixes keep the three states in their numbered order when the
                /// key strings are sorted ordinally. Two digits hold that order for up to 99
                /// entries.
                /// </summary>
                public static readonly Key S01_Disabled = "S01_Disabled";
                public static readonly Key S02_Enabled = "S02_Enabled";
                public static readonly Key S03_Sending = "S03_Sending";
            }

            public static class Flag
            {
                public static readonly Key Switch = "Switch";
            }

            public static class AckMode
            {
                /// <summary>
                /// As in State, a two-digit prefix orders the modes. Here numbering starts at M00_,
                /// so the first mode carries the number zero; TestResult does the same with T00_.
                /// </summary>
                public static readonly Key M00_None = "M00_None";
                public static readonly Key M01_Text = "M01_Text";
                public static readonly Key M02_Command = "M02_Command";
            }

            public static class TestResult
            {
                public static readonly Key T00_None = "T00_None";
                public static readonly Key T01_Ok = "T01_Ok";
                public static readonly Key T02_Failed = "T02_Failed";
                public static readonly Key T03_Running = "T03_Running";
            }

            public static class Status
            {
                /// <summary>
                /// The string is the same as Parameters.TimerDelay, and only the nested class
                /// distinguishes the two. A lookup by the string alone would treat them as one key.
                /// </summary>
                public static readonly Key TimerDelay = "TimerDelay";
                public static readonly Key LastNotification = "LastNotification";
                public static readonly Key MailTestResult = "MailTestResult";
                public static readonly Key MailLastTest = "MailLastTest";
                public static readonly Key MailTestMessage = "MailTestMessage";
                public static readonly Key SmsTestResult = "SmsTestResult";
                public static readonly Key SmsLastTest = "SmsLastTest";
                public static readonly Key SmsTestMessage = "SmsTestMessage";
            }

            public static class Parameters
            {
                public static readonly Key MailReceiver = "MailReceiver";
                public static readonly Key SmsReceiver = "SmsReceiver";
                public static readonly Key Header = "Header";
                public static readonly Key Footer = "Footer";
                public static readonly Key GetCmd = "GetCmd";
                public static readonly Key CmdTxt = "CmdTxt";
                public static readonly Key CmdMarker = "CmdMarker";
                public static readonly Key CmdAckText = "CmdAckText";
                public static readonly Key CmdAckMode = "CmdAckMode";
                public static readonly Key TimerDelay = "TimerDelay";
                public static readonly Key SendNext = "SendNext";

                /// <summary>
                /// This class sits one level deeper than the other parameters, so its keys are
                /// reached as Parameters.Receiver.Enable and Parameters.Receiver.List. That Enable
                /// is the same string as Action.Enable.
                /// </summary>
                public static class Receiver
                {
                    public static readonly Key Enable = "Enable";
                    public static readonly Key List = "List";
                }
            }
        }
    }
}
