/*
 * Makes a string end in '/', which WebHelpSettings uses to normalize roots and base paths before
 * they are joined.
 */
namespace FENTATIA.WebHelp
{
    internal static class WebHelpInnerExtensions
    {
        /// <summary>
        /// Null and empty input come back unchanged. Only '/' counts as a final slash, so a path
        /// ending in a backslash still gets '/' appended.
        /// </summary>
        public static string EnsureFinalSlash(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return inputString;
            }

            var lastChar = inputString[inputString.Length - 1];
            if (lastChar != '/')
            {
                return inputString + "/";
            }

            return inputString;
        }
    }
}
