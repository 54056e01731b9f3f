/*
 * Severity levels for log entries: information, warning and error.
 */
namespace FENTATIA.Model.Common
{
    public enum LogEnum
    {
        Info,
        Warning,
        Error
    }
}
