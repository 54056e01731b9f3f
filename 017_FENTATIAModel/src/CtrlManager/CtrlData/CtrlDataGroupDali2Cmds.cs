/*
 * Tracks one Dali2 command run from its messages. Start, progress, gateway error and end bodies
 * each set DataReceived, refresh TimeStampProgress and move State, and progress bodies are
 * republished as Dali2CmdsEvent through EventSrv. A gateway error sets ForcedEnd, which blocks
 * later progress and outlasts the end token; only a new start token moves State away from it.
 * IsNotRunning is polled to learn when the run is over or has gone silent.
 */
using Newtonsoft.Json;
using NLog;
using System;
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.Extensions;
using FENTATIA.Model.CtrlManager.Dali2Cmds;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Tasks.Dali2Cmds;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDali2Cmds : CtrlDataGroup
    {
        public CtrlDataGroupDali2Cmds()
        {
            Reset();
        }

        public CtrlDataEnum State { get; set; }
        public DateTime TimeStampProgress { get; set; }

        public void Reset()
        {
            State = CtrlDataEnum.Idlle;
            TimeStampProgress = DateTime.Now;
        }
        
        public void UpdateStart(StartToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.Running;
            Logger.AddInfo("Dali2.StartToken ", "DiscoveryHsBus");
        }
        
        public void UpdateProgress(MsgBodyDali2CmdsProgress body)
        {
            if (body == null) return;
            
            // After a gateway error, late progress is dropped completely: no timestamp refresh and
            // no event, so the run cannot flip back to Running.
            if(State == CtrlDataEnum.ForcedEnd) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.Running;
            
            var evProgress = new Dali2CmdsEvent(body);
            EventSrv.Publish(evProgress);
        }
        
        public void UpdateGwError(MsgBodyDali2GwError body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.ForcedEnd;
        }
        
        public void UpdateEnd(EndToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            // The timestamp is refreshed before this check, yet a ForcedEnd state is kept instead
            // of being turned into Endeed.
            if(State == CtrlDataEnum.ForcedEnd) return;
            State = CtrlDataEnum.Endeed;
        }
        
        public bool IsNotRunning(int tout = 10)
        {
            if (State == CtrlDataEnum.Idlle) return true;
            if (State == CtrlDataEnum.Endeed) return true;
            if (State == CtrlDataEnum.ForcedEnd) return true;
            // Only Running or EndeedTimeout reach here; the limit is 10 seconds since the last
            // message. For example, a last message at t=0 s and a poll at t=11 s give
            // EndeedTimeout and true.
            if (DateTime.Now - TimeStampProgress > TimeSpan.FromSeconds(10)) {State = CtrlDataEnum.EndeedTimeout; return true;}
            return false;
        }
    }
}
