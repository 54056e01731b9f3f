/*
 * Window-level BaseKey subclass. Its constructor forwards both arguments to BaseKey unchanged, and
 * its implicit operator turns a string into a new key with no old resx key.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public class Key : BaseKey
                {
                    #region Constructors

                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    #endregion

                    #region Casts

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }

                    #endregion
                }
            }
        }
    }
}
