using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats an execution-progress notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerExecutionPercentageExtension
    {
        /// <summary>
        /// The columns must stay in step with placeholders {0} to {4} in the body template.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# CmdIdentifier# Completion# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// Header line for progress rows, with '#' replaced by the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The row ends in Environment.NewLine and carries the local time of formatting in
        /// "hh:mm:ss", a 12-hour form.
        /// </summary>
        public static string ToFormattedString(this Notify_ExecutionPercentage cExecutionPercentage, INameHelper nameHelper = null, char separator = ';')
        {
            // Padding underscores are dropped, so "{0}# ______{1}# " yields "{0}; {1}; " for ';'.
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses apply in this order: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty CmdIdentifier leaves "; ; ", which collapses to "; ", so Completion then
            // appears under the CmdIdentifier column.
            string actualRsltExecuteDalAct = string.Format(body_msg,TimeStamp,
                                                                 cExecutionPercentage.CommandCounter,
                                                                 cExecutionPercentage.ExecutionResult,
                                                                 cExecutionPercentage.CmdIdentifier,
                                                                 cExecutionPercentage.Completion).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltExecuteDalAct;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
