/*
 * The value for no periodic modem reset is the string "0".
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class ModemPeriodicReset
    {
        #region Constants

        public const string None = "0";

        #endregion //Constants
    }
}
