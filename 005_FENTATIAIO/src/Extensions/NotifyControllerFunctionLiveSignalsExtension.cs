using System;
using System.Linq;
using System.Collections.Generic;
using FENTATIA.IO.LiveSignals;
using System.Xml.Serialization;
using FENTATIA.Events;
using FENTATIA.Interfaces;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.IO.Extensions
{
    /// <summary>
    /// Formats a live-signal notification as one row per signal, each row repeating the
    /// notification fields in front.
    /// </summary>
    public static class NotifyControllerFunctionLiveSignalsExtension
    {
        private const string _headControllerBusyMsg = "TimeStamp# MsgCounter# ExecutionResult# GUid# NewFunctionsState# ";
        private const string _bodyControllerBusyMsg = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# ";

        /// <summary>
        /// This header is appended after the notification header, so each row is the five
        /// notification columns followed by these ten.
        /// </summary>
        private const string liveSignalsHeader = "Uid# ClassRevision# FunctionState# ObjectType# Name# LocationId# EnabledLiveServer# SignalInfo# ModuleInfo# AdditionalStrings#";
        private const string liveSignalsBody = "{0}# ______{1}# _______{2}# _______{3}# ______{4}# _______{5}# __________{6}# __________{7}# __________{8}# __________{9}# ";
       

        public static string GetConfigStateMsgHeader(char separator = ';')
        {            
            // The two header parts are joined with a space so the separators stay consistent with
            // the rows, which join the same way.
            return (_headControllerBusyMsg + " " + liveSignalsHeader).Replace('#', separator);
        }
        public static string ToFormattedString(this Notify_FunctionLiveSignals cFunLiveSign, INameHelper nameHelper = null, char separator = ';')
        {
            string body_msg = _bodyControllerBusyMsg.Replace("_", string.Empty).Replace('#', separator);
            // Same template treatment as the notification part: "{0}# ______{1}# " becomes "{0};
            // {1}; ".
            string body_liveSignals_Msg = liveSignalsBody.Replace("_", string.Empty).Replace('#', separator);
            string TimeStamp = DateTime.Now.ToString("hh:mm:ss");               
            string str = string.Empty; ;  //return value
            ////Now replace the separator bar not with a simple separator but a _separator_ and therefore we added on each side a space
            string sep_3_bars = separator.ToString() + ' ' + separator.ToString() + ' ';
            
            string sep_4_bars = separator.ToString() + separator.ToString() + separator.ToString();
         
            string sep_2_bars = separator.ToString() + separator.ToString();
            string sep_plus_space = separator.ToString() + ' ';
            
            // This prefix is built once and reused unchanged for every signal row.
            string actualBeginLine = string.Format(body_msg,TimeStamp,
                                                                 cFunLiveSign.CommandCounter,
                                                                 cFunLiveSign.ExecutionResult,
                                                                 cFunLiveSign.GUid,
                                                                 cFunLiveSign.NewFunctionsState).
                                                                 Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                 Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                 Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list

            // With an empty list only the prefix is written, so such a row has five columns
            // instead of fifteen.
            if (cFunLiveSign.LiveSignalsList.Any())
            {
                foreach (LiveSignalData lSignal in cFunLiveSign.LiveSignalsList)
                {
                    // AdditionalStrings is rendered with embedded line breaks, so a signal with
                    // entries spans several physical lines in the output.
                    string actualLsRow = string.Format(body_liveSignals_Msg,lSignal.Uid, lSignal.ClassRevision, lSignal.FunctionState, lSignal.ObjectType, lSignal.Name, lSignal.LocationId, lSignal.EnabledLiveServer, lSignal.SignalInfo, lSignal.ModuleInfo, PrintAdditionalStrings(lSignal.AdditionalStrings)).Replace(sep_3_bars, sep_plus_space).//we replace the formatted separator bar with back to normal
                                                                                                                                                                                                         Replace(sep_4_bars, sep_plus_space). // we replace if there was an empty array list
                                                                                                                                                                                                         Replace(sep_2_bars, sep_plus_space); // we replace if there were two parameters list which means  also an empty array list
                    str += actualBeginLine +" "+ actualLsRow + Environment.NewLine;
                }
            }
            else
                str += actualBeginLine + Environment.NewLine;
            
            return str;
        }

        /// <summary>
        /// Renders each pair as "key:value" followed by Environment.NewLine. An empty sequence
        /// gives an empty string, which the collapses then remove as a column.
        /// </summary>
        private static string PrintAdditionalStrings(IEnumerable<KeyValuePair<string, string>> additionalStrings)
        {
            string addStringResults = string.Empty;
            foreach(var keyValuePair in additionalStrings)
            {
                addStringResults += keyValuePair.Key + ":" + keyValuePair.Value + Environment.NewLine;
            }
            return addStringResults;
        }
    }
}
