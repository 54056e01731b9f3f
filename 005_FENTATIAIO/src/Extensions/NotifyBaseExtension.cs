/*
 * Routes dump-file formatting of a NotifyBase by its runtime type. ToFormattedStringHeader returns
 * the matching formatter's column header, and ToFormattedString returns its row. Both switches
 * list the same eleven types. A header and a row from one type belong together, so a type added to
 * one switch needs the matching case in the other.
 */
using System;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Hands a notification to the formatter of its own type, for the dump files of the
    /// communication manager. A notification with no formatter of its own gives its ToString().
    /// </summary>
    public static class NotifyBaseExtension
    {
        public static string ToFormattedStringHeader(this NotifyBase notify, INameHelper nameHelper = null, char separator = ';')
        {
            // Cases are tried from top to bottom and the first matching type wins, so a type that
            // derives from another listed type must sit above it.
            switch (notify)
            {
                case Notify_ConfigurationState _: return NotifyConfigurationStateExtensions.GetConfigStateMsgHeader(separator);
                case Notify_ControllerBusy _: return NotifyControllerBusyExtension.GetConfigStateMsgHeader(separator);
                case Notify_DownloadPercentage _: return NotifyControllerDownloadPercentageExtension.GetConfigStateMsgHeader(separator);
                case Notify_ExecuteDaliActionAdvanced _: return NotifyControllerExecuteDaliActionAdvancedExtension.GetConfigStateMsgHeader(separator);
                case Notify_ExecuteDaliActionSetup _: return NotifyControllerExecuteDaliActionSetupExtension.GetConfigStateMsgHeader(separator);
                case Notify_ExecutionPercentage _: return NotifyControllerExecutionPercentageExtension.GetConfigStateMsgHeader(separator);
                case Notify_FunctionLiveSignals _: return NotifyControllerFunctionLiveSignalsExtension.GetConfigStateMsgHeader(separator);
                case Notify_InternetState _: return NotifyControllerInternetStateExtension.GetConfigStateMsgHeader(separator);
                case Notify_LogMessage _: return NotifyControllerLogMessageExtension.GetConfigStateMsgHeader(separator);
                case Notify_ControllerUpgrade _: return NotifyControllerUpgradeExtension.GetConfigStateMsgHeader(separator);
                case Notify_ExecuteDaliAction _: return NotifyExecuteDaliActionExtension.GetConfigStateMsgHeader(separator);
                // The type name serves as a one-column header, with no separator and no line
                // break. A null notify matches no type pattern, so it reaches this line, where
                // GetType throws NullReferenceException.
                default: return notify.GetType().Name;
            }
        }

        public static string ToFormattedString(this NotifyBase notify, INameHelper nameHelper = null, char separator = ';')
        {
            switch (notify)
            {
                // n is typed as the matched class, so the call binds to the most specific
                // ToFormattedString extension for that class. If that class had none of its own,
                // the call would bind back to this method and recurse without end.
                case Notify_ConfigurationState n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ControllerBusy n: return n.ToFormattedString(nameHelper, separator);
                case Notify_DownloadPercentage n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ExecuteDaliActionAdvanced n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ExecuteDaliActionSetup n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ExecutionPercentage n: return n.ToFormattedString(nameHelper, separator);
                case Notify_FunctionLiveSignals n: return n.ToFormattedString(nameHelper, separator);
                case Notify_InternetState n: return n.ToFormattedString(nameHelper, separator);
                case Notify_LogMessage n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ControllerUpgrade n: return n.ToFormattedString(nameHelper, separator);
                case Notify_ExecuteDaliAction n: return n.ToFormattedString(nameHelper, separator);
                // Environment.NewLine is appended so a fallback row ends its line, as the rows of
                // ConfigurationDownloadExtension do. A null notify throws NullReferenceException
                // here too.
                default: return notify.ToString() + Environment.NewLine;
            }
        }
    }
}
