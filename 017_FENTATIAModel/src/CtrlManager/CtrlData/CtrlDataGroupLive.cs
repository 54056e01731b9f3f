/*
 * Applies a notification of changed parameters to OptionManager and records when that work
 * finished. UpdateAllChanged runs the update synchronously and then sets Endeed, and
 * IsNotRunningAllChanged reports that outcome or a timeout after tout seconds in Running.
 */
using NLog;
using Newtonsoft.Json.Linq;
using System;
using FENTATIA.Extensions;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupLive : CtrlDataGroup
    {
        public CtrlDataGroupLive()
        {
            Reset();
        }

        public CtrlDataEnum State { get; set; }
        public DateTime TimeStampAllChanged { get; set; }
      
        public void Reset()
        {
            State = CtrlDataEnum.Idlle;
            TimeStampAllChanged = DateTime.Now;
        }

        public void UpdateAllChanged(MsgBodyLiveNotifyChangedParameters body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampAllChanged = DateTime.Now;
            Logger.AddInfo("MsgBodyLiveNotifyChangedParameters ","Upload");
            OptionManager.Instance.ManageAllChangedData(body);
            Logger.AddInfo("MsgBodyLiveNotifyChangedParameters updated completed","Upload");
            // Stamped again after ManageAllChangedData returns, so the timestamp marks when the
            // work completed rather than when the message arrived.
            TimeStampAllChanged = DateTime.Now;
            State = CtrlDataEnum.Endeed;
        }
       
        public bool IsNotRunningAllChanged(int tout = 10)
        {
            // No method in this class sets Running, so this timeout check applies only once State
            // has been set to Running through its public setter.
            if (State == CtrlDataEnum.Running)
            {
                if (DateTime.Now - TimeStampAllChanged > TimeSpan.FromSeconds(tout)) {State = CtrlDataEnum.EndeedTimeout; return true;}
                return false;
            }  
            if (State == CtrlDataEnum.Endeed) return true;
            if (State == CtrlDataEnum.EndeedTimeout) return true;
            // Idlle returns false, so a freshly reset group is not reported as finished.
            return false;
        }
    }
}
