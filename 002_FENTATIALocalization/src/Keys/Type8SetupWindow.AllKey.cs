/*
 * Collection type for the Type8SetupWindow level. Its single constructor passes false to
 * AllKeysBase, and it adds no other members.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public class AllKey : AllKeysBase
                {
                    #region Constructors

                    public AllKey()
                        : base(false)
                    {
                    }

                    #endregion
                }
            }
        }
    }
}
