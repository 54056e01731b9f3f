namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Length rule of the text of an SMS action: one SMS holds 160 characters. A mail text has no
    /// such limit.
    /// </summary>
    public class SmsStringParseHelper
    {
        public const int MaxSmsCharacters = 160;

        private static readonly SmsStringParseHelper _instance = new SmsStringParseHelper();

        public static SmsStringParseHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Characters still free in one SMS; a null text counts as empty.
        /// </summary>
        public int GetRemainCharNumbers(string text, bool isMailAddress)
        {
            return MaxSmsCharacters - (text ?? string.Empty).Length;
        }

        public bool IsMaxNumberOfCharacterReached(string text, bool isMailAddress)
        {
            return !isMailAddress && GetRemainCharNumbers(text, isMailAddress) <= 0;
        }
    }
}
