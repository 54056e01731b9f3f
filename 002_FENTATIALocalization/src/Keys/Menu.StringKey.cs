/*
 * Menu-level BaseStringKey subclass pairing a key with an optional string, with an implicit
 * conversion from a plain string key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Menu
                {
                    public class StringKey : BaseStringKey
                    {
                        #region Constructors

                        /// <summary>
                        /// Passes key and str to BaseStringKey as given. str defaults to null.
                        /// </summary>
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        #endregion

                        #region Casts

                        public static implicit operator StringKey(string key)
                        {
                            // Converts using the key only, so the result has a null str and is a
                            // fresh object.
                            return new StringKey(key);
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
