/*
 * Declares five signal-direction keys as static fields created from string literals through the
 * nested Key's implicit conversion, alongside a shared AllKeys collection derived from
 * AllKeysBase.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class SignalDirections
    {
        public static readonly Key NotApplicable = "NotApplicable";
        public static readonly Key Input = "Input";
        public static readonly Key Output = "Output";
        public static readonly Key Diagnostic = "Diagnostic";
        public static readonly Key State = "State";
        public static readonly AllKey AllKeys = new AllKey();
        
        public class Key : Keys.BaseKey
        {
            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }
            /// <summary>
            /// Turns a bare string into a Key whose old resx key is null. The string-literal field
            /// initializers above rely on this conversion.
            /// </summary>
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
