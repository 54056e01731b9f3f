/*
 * Declares three read-only Key constants, Initializing, Running and Terminated, each built from
 * its own name string through the implicit conversion. It also declares an AllKeys object that is
 * initialized after them in textual order.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class DaliSetupStates
    {
        public static readonly Key Initializing = "Initializing";
        public static readonly Key Running = "Running";
        public static readonly Key Terminated = "Terminated";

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
