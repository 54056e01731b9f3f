using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a lighting-bus setup notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerExecuteDaliActionSetupExtension
    {
        /// <summary>
        /// Header columns pair one-to-one with placeholders {0} to {4}, so reorder both together.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# DaliSetupState# NumberOfConnectedBallast# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// Header line for setup rows, with '#' swapped for the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The timestamp is the local formatting time in 12-hour "hh:mm:ss", not a device time.
        /// </summary>
        public static string ToFormattedString(this Notify_ExecuteDaliActionSetup ceDaliActionSetup, INameHelper nameHelper = null, char separator = ';')
        {
            // The underscores are only visual padding. For example, "{0}# ______{1}# " becomes
            // "{0}; {1}; ".
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The order of replacement is "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty DaliSetupState leaves "; ; ", which collapses to "; ", so the ballast count
            // slides one column left.
            string actualRsltDaliActionSetup = string.Format(body_msg,TimeStamp,
                                                                 ceDaliActionSetup.CommandCounter,
                                                                 ceDaliActionSetup.ExecutionResult,
                                                                 ceDaliActionSetup.DaliSetupState,
                                                                 ceDaliActionSetup.NumberOfConnectedBallast).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltDaliActionSetup;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
