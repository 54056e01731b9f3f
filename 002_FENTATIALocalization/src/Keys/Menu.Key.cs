/*
 * Menu-level BaseKey subclass that converts from any string through an implicit operator.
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
                    public class Key : BaseKey
                    {
                        #region Constructors

                        /// <summary>
                        /// Forwards key and oldResxKey to BaseKey unchanged, using null when
                        /// oldResxKey is omitted.
                        /// </summary>
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        #endregion

                        #region Casts

                        public static implicit operator Key(string key)
                        {
                            // Returns a new Menu.Key for each conversion. Nested groups such as
                            // Discovery declare their own Key, so this operator does not build
                            // their fields.
                            return new Key(key);
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
