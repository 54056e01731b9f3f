/*
 * Key constants for Model.SB2DI48524: three Key fields built from matching string literals, with
 * an AllKeys instance declared after them.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static partial class Model
    {
        public static class SB2DI48524
        {
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                /// <summary>
                /// Each literal converts here with null for oldResxKey; when an old key is needed,
                /// pass it through the constructor instead.
                /// </summary>
                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly Key AvailableDisplay = "AvailableDisplay";
            public static readonly Key PreDownLimit = "PreDownLimit";
            public static readonly Key PreDownTimeout = "PreDownTimeout";
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
