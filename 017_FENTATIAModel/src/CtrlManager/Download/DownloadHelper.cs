/*
 * Turns progress reports from a controller download into file-monitor events, log lines and the
 * activation text stored in the controller data. ManageProgress receives each report as raw
 * integers (activity code, step, step count, items done, error code) plus text. It picks the
 * matching FileMonitorEvent step, builds a tag with the Get...Txt helpers and publishes a Started,
 * Ok, Failure or progress event. It returns the time the caller must pass back as lastTime on the
 * next call, which is how the elapsed seconds of an activity are measured. The enums give each
 * reported integer its meaning, and all of them are numbered from 1.
 */
using NLog;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Mime;
using System.Runtime.ExceptionServices;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.Remote.Tasks.Activation;
using FENTATIA.Remote.Tasks.DiscoveryHsBus;
using static FENTATIA.Model.CtrlManager.Download.DownloadHelper;

namespace FENTATIA.Model.CtrlManager.Download
{
    public static class DownloadHelper
    {
        static NLog.Logger Logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// A report is the start when step is 1 and the end when step equals steps; with steps
        /// equal to 1 one call counts only as a start, because isStart is tested first. For most
        /// activities the step is also read as a WaitingEnum phase (1 starting, 2 waiting, 3 end).
        /// </summary>
        public static DateTime ManageProgress(int code, int step, int steps, int prg, int err, string txt, DateTime lastTime, String log)
        {
            DateTime actualTime = DateTime.Now;
            string tag = String.Empty;
            string error = String.Empty;

            bool isStart = step == 1;
            bool isEnd = step == steps;

            int gli_n1 = step;
            int gli_n2 = steps;
            int gli_done = prg;
            int gli_error = err;
            // A null text is turned into "", so it can be concatenated and tested safely below.
            string error_txt = String.IsNullOrEmpty(txt) ? "" : txt;

            // Default used when the code matches no case (for example AcPreparing, AcRunTime or
            // any number outside the enum); the tag then stays empty.
            FileMonitorEvent.StepEnum e = FileMonitorEvent.StepEnum.S65_Opening;

            // Casting any int succeeds even if it names no member, which is why the default above
            // is needed.
            ActivityEnum ac_code = (ActivityEnum)code;

            switch (ac_code)
            {
                case ActivityEnum.AcOpening:
                    e = FileMonitorEvent.StepEnum.S65_Opening;
                    // Here the step is read as an OpeningEnum phase. For example code 1, step 3,
                    // steps 5, err 0 and empty text give "<Opening>: <Copy> [3/5  ]", because
                    // GetErrorTxt(0) is empty. A nonzero err also copies the tag to the error log
                    // line.
                    tag = $"{GetActivityTxt(ac_code)}: {GetOpeningTxt(gli_n1)} [{gli_n1}/{gli_n2} {GetErrorTxt(gli_error)} {error_txt}]";
                    if (gli_error != 0)
                    {
                        error = tag;
                    }
                    break;
                case ActivityEnum.AcDeleting:
                    e = FileMonitorEvent.StepEnum.S66_Deleting;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    // The progress pair is rebuilt from items done: prg 4 sends total 5 and
                    // current 4, so the pair is always one short of equal.
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcLoadingElements:
                    e = FileMonitorEvent.StepEnum.S67_LoadingElements;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    // Only the current value is replaced; the total stays the reported step count,
                    // so step 2, steps 3, prg 40 sends 3 and 40.
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcLoadingFunction:
                    e = FileMonitorEvent.StepEnum.S68_LoadingFunction;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcLinking:
                    e = FileMonitorEvent.StepEnum.S68_Linking;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcRestoring:
                    e = FileMonitorEvent.StepEnum.S69_Restoring;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcLoadingModbus:
                    e = FileMonitorEvent.StepEnum.S70_LoadingModbus;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcStorage:
                    e = FileMonitorEvent.StepEnum.S71_Storage;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcRealTimeManager:
                    e = FileMonitorEvent.StepEnum.S72_WebServer;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcServices:
                    e = FileMonitorEvent.StepEnum.S73_Services;
                    // The step is read as a ServiceEnum phase and the counters are not remapped,
                    // so a middle report sends steps and step unchanged.
                    tag = $"{GetActivityTxt(ac_code)}: {GetServiceTxt(gli_n1)} [{gli_n1}/{gli_n2} {GetErrorTxt(gli_error)} {error_txt}]";
                    break;
                case ActivityEnum.AcAddressingHsBus:
                    e = FileMonitorEvent.StepEnum.S74_AddressingHsBus;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcProgrammingHsBus:
                    e = FileMonitorEvent.StepEnum.S75_ProgrammingHsBus;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcProgrammingDct:
                    e = FileMonitorEvent.StepEnum.S76_ProgrammingDct;
                    tag = $"{GetActivityTxt(ac_code)}: {GetWaitingTxt(gli_n1, gli_done, gli_n2)} {error_txt}]";
                    // Any text marks this report as an error for the log, whatever the error code
                    // is.
                    if (error_txt.IsNotNullOrEmpty())
                    {
                        error = GetActivityTxt(ac_code) + ": " + error_txt;
                    }
                    gli_n2 = gli_done + 1;
                    gli_n1 = gli_done;
                    break;
                case ActivityEnum.AcGathering:
                    e = FileMonitorEvent.StepEnum.S77_Gathering;
                    tag = GetActivityTxt(ac_code) + ": " + GetWaitingTxt(gli_n1, gli_done, gli_n2) + "]";
                    // The phase decides start and end here regardless of steps: phase 1 always
                    // starts, phase 3 always ends, and phase 2 sends steps and prg (step 2, steps
                    // 3, prg 7 sends 3 and 7).
                    if (gli_n1 == 1)
                    {
                        isStart = true;
                        isEnd = false;
                    }
                    else if (gli_n1 == 2)
                    {
                        gli_n1 = gli_done;
                    }
                    else if (gli_n1 == 3)
                    {
                        isStart = false;
                        isEnd = true;
                    }
                    break;
                case ActivityEnum.AcReporting:
                    e = FileMonitorEvent.StepEnum.S78_Reporting;
                    // The tag carries only the reported text, and the progress pair keeps steps
                    // and step.
                    tag = GetActivityTxt(ac_code) + ": " + error_txt + "]";
                    break;
            }

            // Start takes precedence over end, and only reports that are neither publish Failure
            // or progress.
            if (isStart)
            {
                EventSrv.Publish(new FileMonitorEvent(e, -1, "", StatusEnum.Started, -1d));
            }
            else if (isEnd)
            {
                // Elapsed seconds since lastTime; a lastTime 2.5 seconds ago gives 2.5.
                double consume = ((actualTime - lastTime).TotalMilliseconds) / 1000;
                EventSrv.Publish(new FileMonitorEvent(e, -1, "", StatusEnum.Ok, consume));
            }
            else
            {
                // A middle report returns lastTime unchanged, so the next end report measures from
                // the last start or end instead of from this report.
                actualTime = lastTime;

                // A nonzero error code publishes Failure only on a middle step; on the start or
                // end step the error is not published as Failure.
                if (gli_error != 0)
                {
                    var consume = ((actualTime - lastTime).TotalMilliseconds) / 1000;
                    EventSrv.Publish(new FileMonitorEvent(e, -1, "", StatusEnum.Failure, consume));
                }
                else
                {
                    EventSrv.Publish(new FileMonitorProgressEvent(e, gli_n2, gli_n1));
                }
            }
            // Every call logs the tag under "Download", and an error line is logged as well when
            // one was built.
            Logger.AddInfo(log + " " + tag, "Download");

            if (error.IsNotNullOrEmpty())
            {
                Logger.AddError(log + " " + error, "Download");
            }
            // The latest tag replaces the download activation text in the controller data, so it
            // always shows the most recent report.
            CtrlManager.GetCtrlData().Download.ActivationTxt = tag;

            return actualTime;
        }

        /// <summary>
        /// Each SlotList entry is read by position: 0 SIN, 1 type, 2 connected, 3 to be programmed.
        /// Slots are counted from 0 in list order. lastTime comes back unchanged, so this call does
        /// not affect the timing in ManageProgress.
        /// </summary>
        public static DateTime ManageProgressHsBus(ActivationProgressHsBusToken m, DateTime lastTime)
        {
            int slot = 0;
            foreach (var ssin in m.SlotList)
            {
                var sin = new SinObject(ssin[0]);
                string tag = $"Hsbus Slot={slot} SIN={sin.SinTxt} Type={ssin[1]} Connected={ssin[2]} To be programmed = {ssin[3]} ";
                Logger.AddInfo(tag, "Download");
                slot++;
            }
            return lastTime;
        }
        /// <summary>
        /// Casts the localization key to string to get the text for a known activity; AcPreparing,
        /// AcRunTime and any other value give "Unknown".
        /// </summary>
        public static string GetActivityTxt(ActivityEnum a)
        {
            string txt = string.Empty;
            switch (a)
            {
                case ActivityEnum.AcOpening:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Opening;
                    break;
                case ActivityEnum.AcDeleting:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Deleting;
                    break;
                case ActivityEnum.AcLoadingElements:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.LoadingElements;
                    break;
                case ActivityEnum.AcLoadingFunction:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.LoadingFunction;
                    break;
                case ActivityEnum.AcLinking:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Linking;
                    break;
                case ActivityEnum.AcRestoring:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Restoring;
                    break;
                case ActivityEnum.AcLoadingModbus:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.LoadingModbus;
                    break;
                case ActivityEnum.AcStorage:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Storage;
                    break;
                case ActivityEnum.AcRealTimeManager:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.WebServer;
                    break;
                case ActivityEnum.AcServices:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Services;
                    break;
                case ActivityEnum.AcAddressingHsBus:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.AddressingHsBus;
                    break;
                case ActivityEnum.AcProgrammingHsBus:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.ProgrammingHsBus;
                    break;
                case ActivityEnum.AcProgrammingDct:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.ProgrammingDct;
                    break;
                case ActivityEnum.AcGathering:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Gathering;
                    break;
                case ActivityEnum.AcReporting:
                    txt += (string)FENTATIA.Localization.Keys.FileMonitor.Download.Reporting;
                    break;
                default:
                    txt = "Unknown";
                    break;
            }
            return txt;
        }

        /// <summary>
        /// p and t are used only in phase 2: s 2, p 4, t 5 gives "Waiting [4/5]". These texts are
        /// fixed English strings, and any phase outside 1–3 gives "Unknown".
        /// </summary>
        public static string GetWaitingTxt(int s, int p, int t)
        {
            string txt = string.Empty;

            switch ((WaitingEnum)s)
            {
                case WaitingEnum.W01Starting:
                    txt += "Starting";
                    break;
                case WaitingEnum.W02Waiting:
                    txt += $"Waiting [{p}/{t}]";
                    break;
                case WaitingEnum.W03End:
                    txt += "Completed";
                    break;
                default:
                    txt = "Unknown";
                    break;
            }
            return txt;
        }

        /// <summary>
        /// Maps an opening phase from 1 to 5 to localized text; anything else gives "Unknown".
        /// </summary>
        public static string GetOpeningTxt(int s)
        {
            string txt = string.Empty;

            switch ((OpeningEnum)s)
            {
                case OpeningEnum.AF01_START:
                    txt += (string)FENTATIA.Localization.Keys.Download.Activity.File.Start;
                    break;
                case OpeningEnum.AF02_CHECK:
                    txt += (string)FENTATIA.Localization.Keys.Download.Activity.File.Check;
                    break;
                case OpeningEnum.AF03_COPY:
                    txt += (string)FENTATIA.Localization.Keys.Download.Activity.File.Copy;
                    break;
                case OpeningEnum.AF04_UNZIP:
                    txt += (string)FENTATIA.Localization.Keys.Download.Activity.File.Unzip;
                    break;
                case OpeningEnum.AF05_END:
                    txt += (string)FENTATIA.Localization.Keys.Download.Activity.File.Unzip;
                    break;
                default:
                    txt = "Unknown";
                    break;
            }
            return txt;
        }

        /// <summary>
        /// Maps a service phase from 1 to 8 to a fixed English name; anything else gives "Unknown".
        /// </summary>
        public static string GetServiceTxt(int s)
        {
            string txt = string.Empty;

            switch ((ServiceEnum)s)
            {
                case ServiceEnum.S01WebSocket:
                    txt += "WebSocket";
                    break;
                case ServiceEnum.S02MailSms:
                    txt += "MailSms";
                    break;
                case ServiceEnum.S03Modbus:
                    txt += "Modbus";
                    break;
                case ServiceEnum.S04Bacnet:
                    txt += "BACnet";
                    break;
                case ServiceEnum.S05Disaster:
                    txt += "Disaster";
                    break;
                case ServiceEnum.S06Modem:
                    txt += "Modem";
                    break;
                case ServiceEnum.S07Cpy:
                    txt += "Cpy";
                    break;
                case ServiceEnum.S08End:
                    txt += "End";
                    break;
                default:
                    txt = "Unknown";
                    break;
            }
            return txt;
        }

        public static string GetErrorTxt(int e)
        {
            string txt = string.Empty;

            // 0 means no error and returns an empty string.
            if (e == 0) return txt;

            switch ((ErrorEnum)e)
            {
                case ErrorEnum.ERR01_FILE_PSW:
                    txt = txt;
                    break;
                case ErrorEnum.ERR02_FILE_MISSED:
                    txt = txt;
                    break;
                case ErrorEnum.ERR03_FILE_COPY:
                    txt = txt;
                    break;
                case ErrorEnum.ERR04_FILE_UNZIP:
                    txt = txt;
                    break;
                case ErrorEnum.ERR05_FILE_MAPMISSED:
                    txt = txt;
                    break;
                case ErrorEnum.ERR06_FILE_ORDINALMISSED:
                    txt = txt;
                    break;
                case ErrorEnum.ERR07_FILE_SIZE:
                    txt = txt;
                    break;
                case ErrorEnum.ERR08_FILE_XMLMISSED:
                    txt = txt;
                    break;
                case ErrorEnum.ERR09_XML_INFO:
                    txt = txt;
                    break;
                case ErrorEnum.ERR10_XML_ACL:
                    txt = txt;
                    break;
                case ErrorEnum.ERR11_XML_DATABSE:
                    txt = txt;
                    break;
                case ErrorEnum.ERR12_XML_FUNCTIONS:
                    txt = txt;
                    break;
                case ErrorEnum.ERR13_RESTORE:
                    txt = txt;
                    break;
                case ErrorEnum.ERR14_XML_MAILSMS:
                    txt = txt;
                    break;
                case ErrorEnum.ERR15_XML_MODBUSSLAVE:
                    txt = txt;
                    break;
                case ErrorEnum.ERR16_WEBSOCKET:
                    txt = txt;
                    break;
                case ErrorEnum.ERR17_BACNET:
                    txt = txt;
                    break;
                // Codes outside 1–17 give "Unknown".
                default:
                    txt = "Unknown";
                    break;
            }
            return txt;
        }

        /// <summary>
        /// Numbered from 1 in this order, and ManageProgress casts the incoming code to it, so
        /// reordering or inserting members changes what every code means.
        /// </summary>
        public enum ActivityEnum
        {
            AcOpening = 1,
            AcDeleting,
            AcLoadingElements,
            AcLoadingFunction,
            AcLinking,
            AcRestoring,
            AcLoadingModbus,
            AcStorage,
            AcRealTimeManager,
            AcServices,
            AcAddressingHsBus,
            AcProgrammingHsBus,
            AcProgrammingDct,
            AcGathering,
            AcPreparing,
            AcReporting,
            AcRunTime
        }

        /// <summary>
        /// The phases that the step number stands for in most activities.
        /// </summary>
        private enum WaitingEnum
        {
            W01Starting = 1,
            W02Waiting,
            W03End
        }
        private enum OpeningEnum
        {
            AF01_START = 1,
            AF02_CHECK,
            AF03_COPY,
            AF04_UNZIP,
            AF05_END
        };

        private enum ServiceEnum
        {
            S01WebSocket = 1,
            S02MailSms,
            S03Modbus,
            S04Bacnet,
            S05Disaster,
            S06Modem,
            S07Cpy,
            S08End
        };

        /// <summary>
        /// Numbered from 1 in order; 0 is kept for "no error" by GetErrorTxt.
        /// </summary>
        private enum ErrorEnum
        {
            ERR01_FILE_PSW = 1,
            ERR02_FILE_MISSED,
            ERR03_FILE_COPY,
            ERR04_FILE_UNZIP,
            ERR05_FILE_MAPMISSED,
            ERR06_FILE_ORDINALMISSED,
            ERR07_FILE_SIZE,
            ERR08_FILE_XMLMISSED,
            ERR09_XML_INFO,
            ERR10_XML_ACL,
            ERR11_XML_DATABSE,
            ERR12_XML_FUNCTIONS,
            ERR13_RESTORE,
            ERR14_XML_MAILSMS,
            ERR15_XML_MODBUSSLAVE,
            ERR16_WEBSOCKET,
            ERR17_BACNET
        }

        /// <summary>
        /// Fetched from the factory on each access instead of being cached.
        /// </summary>
        static IEventService EventSrv => FactoryEventService.GetEventService();

        static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

    }

    /// <summary>
    /// Holds one bus slot's submaster SIN as text, its type, and its connected and skipped flags,
    /// all settable after construction.
    /// </summary>
    public class HsBusSlot
    {
        public HsBusSlot(string sin, int type, bool connected, bool skipped)
        {
            Submaster = sin;
            Type = type;
            IsConnected = connected;
            IsSkipped = skipped;
        }
        public string Submaster { get; set; }
        public int Type { get; set; }
        public bool IsConnected { get; set; }
        public bool IsSkipped { get; set; }
    }
}
