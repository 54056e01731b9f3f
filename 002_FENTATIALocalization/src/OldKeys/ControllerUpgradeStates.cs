/*
 * Declares ten read-only Key constants, each built from a string literal equal to its field name
 * through the implicit string conversion, plus an AllKeys object derived from AllKeysBase. The key
 * fields come before AllKeys, so C# static initialization, which runs in textual order, assigns
 * them first.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class ControllerUpgradeStates
    {
        /// <summary>
        /// Each literal goes through the implicit operator below, so every key here gets a null
        /// oldResxKey.
        /// </summary>
        public static readonly Key None = "None";
        public static readonly Key DownloadStart = "DownloadStart";
        public static readonly Key DownloadExecuted = "DownloadExecuted";
        public static readonly Key StartExtraction = "StartExtraction";
        public static readonly Key SystemUpgrade = "SystemUpgrade";
        public static readonly Key CortexUpgrade = "CortexUpgrade";
        public static readonly Key Reboot = "Reboot";
        public static readonly Key DownloadError = "DownloadError";
        public static readonly Key SystemError = "SystemError";
        public static readonly Key CortexError = "CortexError";

        public static readonly AllKey AllKeys = new AllKey();

        public class Key : Keys.BaseKey
        {
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}

            public static implicit operator Key(string key)
            {
                return new Key(key, null);
            }
        }

        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false)
            {
            }
        }
    }
}
