/*
 * Holds signal-finder filter settings as process-wide static properties, so every reader and
 * writer shares one set of values.
 */
namespace FENTATIA.UI.Helpers
{
    public static class FilterFinderSignalHelper
    {
        public static string SearchText { get; set; }
        public static bool IsShowSignals { get; set; }
        public static bool IsShowFunctionStates { get; set; }
        public static bool IsShowDiagnostic { get; set; }
        public static bool IsGroupByOwner { get; set; }
        public static bool IsGroupBySubnet { get; set; }
        public static int LocationIndex {get;set;}
        public static int LocationMaxIndex { get; set; }

        public static bool AllowMutipleSubnetResult { get; set; }
        public static bool ShowNotUsedSignals { get; set; }

        /// <summary>
        /// Runs once before first use and turns on the three show flags; SearchText starts null,
        /// both indexes start at zero and the other flags start false.
        /// </summary>
        static FilterFinderSignalHelper()
        {
            IsShowSignals = true;
            IsShowFunctionStates = true;
            IsShowDiagnostic = true;
        }
    }
}
