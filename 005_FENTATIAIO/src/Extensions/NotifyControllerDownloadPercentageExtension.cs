using System;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a download-progress notification as one separator-delimited row.
    /// </summary>
    public static class NotifyControllerDownloadPercentageExtension
    {
        /// <summary>
        /// Seven header columns pair with placeholders {0} to {6}, so the byte counts stay next to
        /// Completion.
        /// </summary>
        private const string _headDownloadPercentageMsg = "TimeStamp# MsgCounter# ExecutionResult# CmdIdentifier# NumBytesReceived# NumBytesTotal# Completion# ";
        private const string _bodyDownloadPercentageMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# _______{5}# __________{6}# ";

        /// <summary>
        /// Header line for download rows, with '#' replaced by the separator.
        /// </summary>
        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            return _headDownloadPercentageMsg.Replace('#', separator);
        }
        /// <summary>
        /// The row ends in Environment.NewLine and is stamped with the local time of formatting.
        /// </summary>
        public static string ToFormattedString(this Notify_DownloadPercentage cDownloadPerc, INameHelper nameHelper = null, char separator = ';')
        {
            // The underscores only pad the template. For example, "{0}# ______{1}# " becomes "{0};
            // {1}; ".
            string body_msg = _bodyDownloadPercentageMsg.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            // The replacement order is fixed: "; ; ", then ";;;", then ";;".
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // An empty CmdIdentifier leaves "; ; ", which collapses to "; ", so the byte counts
            // and Completion each shift one column left.
            string actualRsltDownloadPerc = string.Format(body_msg,TimeStamp,
                                                                 cDownloadPerc.CommandCounter,
                                                                 cDownloadPerc.ExecutionResult,
                                                                 cDownloadPerc.CmdIdentifier,
                                                                 cDownloadPerc.NumBytesReceived,
                                                                 cDownloadPerc.NumBytesTotal,
                                                                 cDownloadPerc.Completion).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
           
            str += actualRsltDownloadPerc;
            str += Environment.NewLine;
                     
            return str;
        }   
    }
}
