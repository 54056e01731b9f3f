/*
 * Declares fourteen read-only Key constants, each initialized from a string equal to its field
 * name, and an AllKeys object built on AllKeysBase with a false argument. Renaming a field does
 * not change its string, so the identifier and the key text can drift apart unless both are
 * edited.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class DaliActionsAdvanced
    {
        public static readonly Key ShortAddresses_Scan = "ShortAddresses_Scan";
        public static readonly Key ShortAddresses_FindConflicts = "ShortAddresses_FindConflicts";
        public static readonly Key RndAddress_Discovery = "RndAddress_Discovery";
        public static readonly Key ShortAddress_SolveConflicts = "ShortAddress_SolveConflicts";
        public static readonly Key ShortAddresses_SolveAllConflicts = "ShortAddresses_SolveAllConflicts";
        public static readonly Key RndAddress_SelectNext = "RndAddress_SelectNext";
        public static readonly Key SelectedRnd_TurnOn = "SelectedRnd_TurnOn";
        public static readonly Key SelectedRnd_TurnOff = "SelectedRnd_TurnOff";
        public static readonly Key SelectedRnd_DeleteAddress = "SelectedRnd_DeleteAddress";
        public static readonly Key SelectedRnd_StoreAddress = "SelectedRnd_StoreAddress";
        public static readonly Key ShortAddress_Test = "ShortAddress_Test";
        public static readonly Key ShortAddresses_Swap = "ShortAddresses_Swap";
        public static readonly Key ReadRamOutputTable = "ReadRamOutputTable";
        public static readonly Key ExecDirectDaliCmd = "ExecDirectDaliCmd";

        /// <summary>
        /// Declared after all fourteen key fields, so by static initialization order those fields
        /// are already assigned when this AllKey is constructed.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        public class Key : Keys.BaseKey
        {
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}

            /// <summary>
            /// Lets a bare string literal stand in for a Key, as the fields above do. It always
            /// passes null as oldResxKey, so a second key can only be attached by calling the
            /// constructor directly.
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
