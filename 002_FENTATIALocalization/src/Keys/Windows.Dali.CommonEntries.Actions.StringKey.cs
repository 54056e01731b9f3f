/*
 * Partial BaseStringKey subclass for the CommonEntries.Actions group. This declaration holds only
 * the constructor.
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
                    public partial class StringKey : BaseStringKey
                    {
                        #region Constructors
                        /// <summary>
                        /// Forwards key and str unchanged to BaseStringKey. str is null when
                        /// omitted.
                        /// </summary>
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
