using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a controller-busy notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerBusyExtension
    {
        /// <summary>
        /// The double space before RemoteIpAddress carries into the header text, while the seven
        /// columns still match placeholders {0} to {6}.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult#  RemoteIpAddress# RemotePort# ControllerName# IsBooting# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# _______{5}# __________{6}# ";

        /// <summary>
        /// Header line for busy rows, with '#' replaced by the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The row is stamped with the local time of formatting and ends with Environment.NewLine.
        /// </summary>
        public static string ToFormattedString(this Notify_ControllerBusy cBusy, INameHelper nameHelper = null, char separator = ';')
        {
            // Underscores are padding only, so "{0}# ______{1}# " becomes "{0}; {1}; " for ';'.
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses apply in a fixed order: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty ControllerName leaves "; ; ", which collapses to "; ", so IsBooting lands
            // under the ControllerName header.
            string actualRsltBusy = string.Format(body_msg,TimeStamp,
                                                                 cBusy.CommandCounter,
                                                                 cBusy.ExecutionResult,
                                                                 cBusy.RemoteIpAddress,
                                                                 cBusy.RemotePort,
                                                                 cBusy.ControllerName,
                                                                 cBusy.IsBooting).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltBusy;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
