using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Builds one log-entry notification into a text row whose columns follow the header from
    /// GetConfigStateMsgHeader.
    /// </summary>
    public static class NotifyControllerLogMessageExtension
    {
        /// <summary>
        /// The header column order must match the placeholder order in the body template below, or
        /// rows and headers will not line up.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# TimeStamp# LoggingCategory# LoggingLevel# LogMessage# test# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# _______{5}# __________{6}# __________{7}# ";

        /// <summary>
        /// Returns the header line with each '#' turned into the chosen separator, e.g. "TimeStamp;
        /// MsgCounter; ..." for ';'.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// Produces one row ending in Environment.NewLine, stamped with the local time of
        /// formatting rather than of the device.
        /// </summary>
        public static string ToFormattedString(this Notify_LogMessage cLogMessage, INameHelper nameHelper = null, char separator = ';')
        {
            // Underscores only pad the template for readability and are stripped, so "{0}#
            // ______{1}# " becomes "{0}; {1}; " with ';'.
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            // "hh" is a 12-hour clock with no AM/PM marker, so 01:00 and 13:00 give the same text.
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses run in this order: "; ; " first, then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty field leaves "; ; ", which is collapsed, e.g. "10:15:02; 5; ; x; " becomes
            // "10:15:02; 5; x; ". That shifts later values one column left of their headers.
            string actualRsltLogMessage = string.Format(body_msg,TimeStamp,
                                                                 cLogMessage.CommandCounter,
                                                                 cLogMessage.ExecutionResult,
                                                                 cLogMessage.TimeStamp,
                                                                 cLogMessage.LoggingCategory,
                                                                 cLogMessage.LoggingLevel,
                                                                 cLogMessage.LogMessage.Replace("\n",""),
                                                                 cLogMessage.test).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltLogMessage;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
