/*
 * Gives the default DmdTime as the string "5" rather than as a number.
 */
#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class DmdTime
    {
        #region Constants

        public const String Default = "5";

        #endregion //Constants
    }
}
