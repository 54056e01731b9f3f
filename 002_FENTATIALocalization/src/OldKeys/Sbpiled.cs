/*
 * Key constants for Model.Sbpiled: four Key fields from literals and a trailing AllKeys.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static partial class Model
    {
        public static class Sbpiled
        {
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey) { }

                public static implicit operator Key(string key)
                    => new Key(key, null);
            }

            /// <summary>
            /// Passes false to AllKeysBase, as each AllKey in these OldKeys classes does.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false) { }
            }
            public static readonly Key FullOccupiedColorCategory = "FullOccupiedColorCategory";
            public static readonly Key NotFullOccupiedColorCategory = "NotFullOccupiedColorCategory";
            /// <summary>
            /// Same literals as SBPSUSL.LockedVacant and LockedOccupied, yet new instances of
            /// Sbpiled's own Key type.
            /// </summary>
            public static readonly Key LockedVacant = "LockedVacant";
            public static readonly Key LockedOccupied = "LockedOccupied";
            public static readonly AllKey AllKeys = new AllKey();
        }
    }
}
