/*
 * Tracks a test SMS task on the controller from its progress and end messages. State goes from
 * Idlle to Running on each progress token, then to Endeed on the end token, or to EndeedTimeout
 * when IsNotRunning finds no progress for 60 seconds. Clear must be called before a new run so the
 * counters and timestamps start fresh.
 */
using System;
using FENTATIA.Extensions;
using FENTATIA.Localization.Keys;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.TestSms;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupTestSms : CtrlDataGroup
    {
        public CtrlDataGroupTestSms()
        {
        }

        public CtrlDataEnum State { get; set; }
        public DateTime TimeStampRunning { get; set; }
        public DateTime TimeStampEnd { get; set; }
        public int Progress { get; set; }
        public int Total { get; set; }
        public int Error { get; set; }
        public string Message { get; set; }

        public void Clear()
        {
            State = CtrlDataEnum.Idlle;
            TimeStampRunning = DateTime.Now;
            TimeStampEnd = DateTime.Now;
            Progress = 0;
            Total = 0;
            Error = 0;
            Message = "";
        }

        /// <summary>
        /// A null token is ignored; each accepted token refreshes TimeStampRunning, which restarts
        /// the timeout window and can set State back to Running even after a timeout.
        /// </summary>
        public void UpdateProgress(ProgressToken? body)
        {
            if (body == null)
                return;
            DataReceived = true;
            TimeStampRunning = DateTime.Now;
            State = CtrlDataEnum.Running;
            Progress = body!.Progress;
            Total = body!.Total;
            Error = body!.Error;
            Message = body!.Message;
            Logger.AddInfo($"TestSms.ProgressToken Message={Progress} Total={Total} Error={Error} Message={Message} ", CtrlTags);
        }

        public void UpdateEnd(EndToken body)
        {
            if (body == null)
                return;
            DataReceived = true;
            TimeStampEnd = DateTime.Now;
            State = CtrlDataEnum.Endeed;
            Logger.AddInfo($"TestSms.EndToken message received Result={body!.ErrorInfo}", CtrlTags);
            // Only a non-zero ErrorCode is logged as an error; the result text is logged in every
            // case.
            if (body!.ErrorCode != 0)
            {
                Logger.AddError(string.Format(FENTATIA.Localization.Keys.Logger.Errors.lgrErrTestSmsErr, body.ErrorCode.ToString(), body!.ErrorInfo), CtrlTags);
            }
        }

        public bool IsNotRunning()
        {
            if (State == CtrlDataEnum.Idlle)
                return true;
            if (State == CtrlDataEnum.Endeed)
                return true;
            // IsNotRunning can also change State. For example, with the last progress at 10:00:00,
            // a check at 10:01:01 sets EndeedTimeout and returns true.
            if (DateTime.Now - TimeStampRunning > TimeSpan.FromSeconds(60))
            {
                State = CtrlDataEnum.EndeedTimeout;
                return true;
            }
            return false;
        }
    }
}
