/*
 * Lists the three modem activation modes as string constants whose values match their names.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class ModemActivationType
    {
        #region Constants

        public const string Eth0Check = "Eth0Check";

        public const string AlwaysActive = "AlwaysActive";

        public const string Eth0Backup = "Eth0Backup";

        #endregion //Constants
    }
}
