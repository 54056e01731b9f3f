using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a firmware-upgrade notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerUpgradeExtension
    {
        /// <summary>
        /// Five header columns match placeholders {0} to {4} in the body template.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# CurrentState# LogMessage# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// Header line for upgrade rows, with '#' swapped for the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The timestamp is the local time of formatting in 12-hour "hh:mm:ss".
        /// </summary>
        public static string ToFormattedString(this Notify_ControllerUpgrade cUpgrade, INameHelper nameHelper = null, char separator = ';')
        {
            // Dropping underscores and swapping '#' turns "{0}# ______{1}# " into "{0}; {1}; ".
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses run in order: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // LogMessage is inserted as-is, so any line breaks it contains split the row. An empty
            // value is collapsed away by the replacements.
            string actualRsltUpgrade = string.Format(body_msg,TimeStamp,
                                                                 cUpgrade.CommandCounter,
                                                                 cUpgrade.ExecutionResult,
                                                                 cUpgrade.CurrentState,
                                                                 cUpgrade.LogMessage).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltUpgrade;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
