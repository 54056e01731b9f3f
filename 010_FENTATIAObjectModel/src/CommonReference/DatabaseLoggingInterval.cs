/*
 * Holds the default database logging interval as the integer constant 5.
 */
#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
   public static class DatabaseLoggingInterval
    {
        #region Constants
        public const Int32 Default = 5;
        #endregion //Constants
    }
}
