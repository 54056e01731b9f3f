/*
 * Key type for the shared Dali.CommonEntries.Actions group: a BaseKey subclass that string
 * literals convert into.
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
                    public class Key : BaseKey
                    {
                        #region Constructors

                        /// <summary>
                        /// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to
                        /// null.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        #endregion

                        #region Casts

                        public static implicit operator Key(string key)
                        {
                            // Creates a new key for each conversion, with no old resx key.
                            // StartDiscovery and StopDiscovery are built this way.
                            return new Key(key);
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
