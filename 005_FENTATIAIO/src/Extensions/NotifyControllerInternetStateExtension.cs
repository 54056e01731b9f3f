using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats an internet-state notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerInternetStateExtension
    {
        /// <summary>
        /// Five header columns pair with placeholders {0} to {4} in the body template.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# eth0_state# ppp0_state# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// Header line for this row type, with '#' swapped for the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The timestamp is taken from the local clock when formatting, not from the notification.
        /// </summary>
        public static string ToFormattedString(this Notify_InternetState cInternetState, INameHelper nameHelper = null, char separator = ';')
        {
            // Removing underscores and swapping '#' turns "{0}# ______{1}# " into "{0}; {1}; " for
            // ';'.
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The three collapses run in a fixed order, first "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty eth0 or ppp0 value leaves "; ; ", which collapses to "; ", so the following
            // values move one column left.
            string actualRsltFuncLiveSignals = string.Format(body_msg,TimeStamp,
                                                                 cInternetState.CommandCounter,
                                                                 cInternetState.ExecutionResult,
                                                                 cInternetState.eth0_state,
                                                                 cInternetState.ppp0_state).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltFuncLiveSignals;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
