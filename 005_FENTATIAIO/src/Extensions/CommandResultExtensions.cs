using FENTATIA.IO.Errors;

namespace FENTATIA.IO.Extensions
{
    public static class CommandResultExtensions
    {
        /// <summary>
        /// The text of the result, looked up by the member's name in the CommandResult key table.
        /// </summary>
        public static string Localize(this CommandResult result)
        {
            return FENTATIA.Localization.OldKeys.CommandResult.AllKeys.Search(result.ToString()).Localize();
        }
    }
}
