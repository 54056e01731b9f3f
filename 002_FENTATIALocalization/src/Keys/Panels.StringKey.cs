/*
 * Panels-level BaseStringKey subclass pairing a key with an optional string, convertible from a
 * plain string used as the key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Panels
                {
                    public class StringKey : BaseStringKey
                    {
                        #region Public / Constructors

                        /// <summary>
                        /// Hands key and str to BaseStringKey unchanged. str is null when left out.
                        /// </summary>
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        #endregion

                        #region Casts

                        public static implicit operator StringKey(string key)
                        {
                            // Converts with the key only, so str is null and each conversion makes
                            // a new object.
                            return new StringKey(key);
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
