/*
 * Declares the shared Dali action keys StartDiscovery and StopDiscovery, each built by a (Key)
 * cast through CommonEntries.Actions.Key. The group's AllKeys collection is created after them.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class CommonEntries
            {
                public static partial class Actions
                {
                    #region Public / DaliCommonEntries Keys

                    public static readonly Key StartDiscovery = (Key)"StartDiscovery";

                    public static readonly Key StopDiscovery = (Key)"StopDiscovery";

                    public static readonly AllKey AllKeys = new AllKey();

                    #endregion
                }
            }
        }
    }
}
