using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a lighting-bus action result as one separator-delimited row.
    /// </summary>
    public static class NotifyExecuteDaliActionExtension
    {
        /// <summary>
        /// Five header columns pair with placeholders {0} to {4} in the body template.
        /// </summary>
        private const string _headExecuteDaliActionMsg = "TimeStamp# MsgCounter# ExecutionResult# SinAddress# DaliErrorCode# ";
        private const string _bodyExecuteDaliActionMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// Header line for action rows, with '#' swapped for the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headExecuteDaliActionMsg.Replace('#', separator);
        }
        /// <summary>
        /// The timestamp is local formatting time in 12-hour "hh:mm:ss" with no AM/PM marker.
        /// </summary>
        public static string ToFormattedString(this Notify_ExecuteDaliAction cDaliAction, INameHelper nameHelper = null, char separator = ';')
        {
            // Padding underscores are removed, so "{0}# ______{1}# " becomes "{0}; {1}; " for ';'.
            string body_msg = _bodyExecuteDaliActionMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses apply in order: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty SinAddress leaves "; ; ", which collapses to "; ", so DaliErrorCode moves
            // under the SinAddress column.
            string actualRsltDaliAction = string.Format(body_msg,TimeStamp,
                                                                 cDaliAction.CommandCounter,
                                                                 cDaliAction.ExecutionResult,
                                                                 cDaliAction.SinAddress,
                                                                 cDaliAction.DaliErrorCode).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltDaliAction;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
