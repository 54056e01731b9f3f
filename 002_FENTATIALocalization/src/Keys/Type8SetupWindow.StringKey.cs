/*
 * Window-level BaseStringKey subclass. Its constructor forwards key and str unchanged, with str
 * defaulting to null, and its implicit operator builds a new instance from a key alone.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public class StringKey : BaseStringKey
                {
                    #region Constructors

                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    #endregion

                    #region Casts

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }

                    #endregion
                }
            }
        }
    }
}
