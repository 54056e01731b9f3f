/*
 * Panels-level BaseKey subclass that converts from any string.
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
                    public class Key : BaseKey
                    {
                        #region Constructors

                        /// <summary>
                        /// Forwards key and oldResxKey to BaseKey unchanged. oldResxKey defaults to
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
                            // Each conversion creates a new Panels.Key with no old resx key.
                            // ModuleSettingsPanel declares its own Key, so this operator does not
                            // build that group's keys.
                            return new Key(key);
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
