/*
 * Declares nine read-only Key constants, from None to SubnetNotFound, each from a string equal to
 * its field name, and a shared AllKeys object. The nested Key type is distinct from the same-named
 * Key types of sibling classes, so these keys cannot be used where another group's Key is
 * expected.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class DaliErrorCodes
    {
        public static readonly Key None = "None";
        public static readonly Key ModuleNotFound = "ModuleNotFound";
        public static readonly Key InvalidModuleType = "InvalidModuleType";
        public static readonly Key WirelessModuleFound = "WirelessModuleFound";
        public static readonly Key NoDaliSetupActionRunning = "NoDaliSetupActionRunning";
        public static readonly Key TooMuchCmdSentLost = "TooMuchCmdSentLost";
        public static readonly Key ExecutingAnotherCmd = "ExecutingAnotherCmd";
        public static readonly Key WaitingForDestruction = "WaitingForDestruction";
        public static readonly Key SubnetNotFound = "SubnetNotFound";

        public static readonly AllKey AllKeys = new AllKey();

        public class Key : Keys.BaseKey
        {
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}

            public static implicit operator Key(string key)
            {
                return new Key(key, null);
            }
        }

        /// <summary>
        /// Passes false to AllKeysBase, as every AllKey in these files does.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false)
            {
            }
        }
    }
}
