using System;
using System.Collections.Generic;
using System.Text;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats an advanced lighting-bus action notification, including its reply bytes, as one row.
    /// </summary>
    public static class NotifyControllerExecuteDaliActionAdvancedExtension
    {
        /// <summary>
        /// Six header columns pair with placeholders {0} to {5} in the body template.
        /// </summary>
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# Action# DaliSetupState# ReplyBytes# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# _______{5}# ";

        /// <summary>
        /// Header line for advanced-action rows, with '#' replaced by the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headControllerBusyMsg.Replace('#', separator);
        }
        /// <summary>
        /// The row carries the local time of formatting and ends with Environment.NewLine.
        /// </summary>
        public static string ToFormattedString(this Notify_ExecuteDaliActionAdvanced cExecuteDaliActionAdvanced, INameHelper nameHelper = null, char separator = ';')
        {
            // Underscores are stripped and '#' is swapped, so "{0}# ______{1}# " becomes "{0};
            // {1}; ".
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The collapses are applied in a fixed order: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // No reply bytes give an empty string, which leaves "; ; " and collapses to "; ". The
            // row then has one column fewer than the header.
            string actualRsltExecDaliActionAdvanced = string.Format(body_msg,TimeStamp,
                                                                 cExecuteDaliActionAdvanced.CommandCounter,
                                                                 cExecuteDaliActionAdvanced.ExecutionResult,
                                                                 cExecuteDaliActionAdvanced.Action,
                                                                 cExecuteDaliActionAdvanced.DaliSetupState,
                                                                 GetReplyBytesAsString(cExecuteDaliActionAdvanced.ReplyBytes)).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltExecDaliActionAdvanced;
            str += Environment.NewLine;
                     
            return str;
        }

        /// <summary>
        /// Decodes the raw reply as UTF-8 text. Bytes that are not valid UTF-8 become replacement
        /// characters rather than throwing.
        /// </summary>
        private static string GetReplyBytesAsString(List<byte> reeplyBytes)
        {
            return Encoding.UTF8.GetString(reeplyBytes.ToArray());
        }
    }
}
