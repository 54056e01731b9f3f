/*
 * Holds the state of a DaliT8 command run driven by notify messages. Each notify marks the run
 * Running, stores its Message and hands the body, together with CmdTodo, to DaliT8Helper; a true
 * result from the helper ends the run. IsNotRunning reports when the run has ended or has been
 * silent for 10 seconds.
 */
using NLog;
using System;
using FENTATIA.Extensions;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Model.CtrlManager.DaliT8;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDaliT8 : CtrlDataGroup
    {
        public CtrlDataGroupDaliT8()
        {
        }

        public CtrlDataEnum State { get; set; }
        public DateTime TimeStampRunning { get; set; }
        public DateTime TimeStampEnd { get; set; }
        public int Progress { get ; set; }
        public int Total { get; set; }
        public int Error { get; set; }
        public string Message { get; set; }
        public int CmdTodo { get; set; }

        /// <summary>
        /// Clear resets the counters, timestamps and message but leaves CmdTodo as it is, so a
        /// value set before Clear survives it.
        /// </summary>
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

        public void UpdateNotify(MsgBodyDaliT8Notify body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampRunning = DateTime.Now;
            State = CtrlDataEnum.Running;
            Message = body.Message;
            Logger.AddInfo("MsgBodyDaliT8Notify ", "Ctrl");

            // When the helper returns true, State moves straight from Running to Endeed within
            // this same call.
            if (DaliT8Helper.ProcessDaliT8Notify(body, CmdTodo)) State = CtrlDataEnum.Endeed;
        }
     
        public bool IsNotRunning()
        {
            if (State == CtrlDataEnum.Idlle) return true;
            if (State == CtrlDataEnum.Endeed) return true;
            // Reached only in Running or EndeedTimeout; more than 10 seconds since
            // TimeStampRunning sets EndeedTimeout.
            if (DateTime.Now - TimeStampRunning > TimeSpan.FromSeconds(10)){State = CtrlDataEnum.EndeedTimeout; return true; }
            return false;
        }
    }
}
