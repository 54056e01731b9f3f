namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Length of an SMS text as the SMS setup window counts it: one message holds 160 characters of
    /// the GSM 7-bit alphabet, and a character of its extension table (sent after an escape) takes
    /// two. Mail text has no such limit.
    /// </summary>
    public class SmsStringParseHelper
    {
        public const int MaxSmsLength = 160;

        private const string GsmExtensionCharacters = "^{}\\[~]|€\f";

        static private readonly SmsStringParseHelper _helper = new SmsStringParseHelper();

        public static SmsStringParseHelper GetInstance()
        {
            return _helper;
        }

        /// <summary>The characters the text takes in an SMS.</summary>
        public int GetSmsLength(string text)
        {
            int length = 0;
            foreach (char c in text ?? string.Empty)
            {
                length += GsmExtensionCharacters.IndexOf(c) >= 0 ? 2 : 1;
            }
            return length;
        }

        /// <summary>The characters still free in the SMS (negative when the text is too long).</summary>
        public int GetRemainCharNumbers(string text, bool isMailAddress)
        {
            return isMailAddress ? int.MaxValue : MaxSmsLength - GetSmsLength(text);
        }

        public bool IsMaxNumberOfCharacterReached(string text, bool isMailAddress)
        {
            return GetRemainCharNumbers(text, isMailAddress) <= 0;
        }
    }
}
