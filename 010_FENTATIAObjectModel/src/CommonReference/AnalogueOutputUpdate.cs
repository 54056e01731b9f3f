/*
 * Holds one string constant, "Off", for the analogue output update setting.
 */
#region Using Directives

using System;

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class AnalogueOutputUpdate
    {
        #region Constants
        public const String Off = "Off";
        #endregion //Constants
    }
}
