/*
 * Holds the five tool prefixes as string constants: SH, SB, SBP, SA and UWP3.
 */
#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.CommonReference
{
    public static class ToolConstants
    {
        #region Constants

        public const string PreShTool = "SH";

        public const string PreSbTool = "SB";

        public const string PreSbpTool = "SBP";

        public const string PreSaTool = "SA";

        public const string PreUwp3Tool = "UWP3";

        #endregion //Constants
    }
}
