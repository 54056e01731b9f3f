/*
 * Follows an HsBus discovery task. A start token sets Discovering, and progress tokens are logged
 * and republished as DiscoveryHsBusEvent without changing State. A result token passes its content
 * to DiscoveryHsBusHelper and then publishes an event with Idle and no progress data, and an end
 * token settles on Discovered or DiscoveredError. Every token refreshes TimeStampProgress, which
 * keeps IsNotRunning from timing out while the state is Discovering.
 */
using NLog;
using System;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Events;
using Newtonsoft.Json.Linq;
using FENTATIA.Extensions;
using FENTATIA.Remote.Tasks.DiscoveryHsBus;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDiscoveryHsBus : CtrlDataGroup
    {
        public CtrlDataGroupDiscoveryHsBus()
        {
            Reset();
        }

        public HsbusState State { get; set; }
        public DateTime TimeStampProgress { get; set; }
        public int TaskStatus { get; set; }
        public int Submasters { get; set; }
        public int Devices { get; set; }
        public int LlpToDo { get; set; }
        public System.Collections.Generic.List<DataDevice> SubMasters { get; set; }

        public void Reset()
        {
            State = HsbusState.Idle;
            TimeStampProgress = DateTime.Now;
        }
        
        public void UpdateStart(StartToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = HsbusState.Discovering;
            Logger.AddInfo("DiscoveryHsBus.StartToken ", "DiscoveryHsBus");
        }
        
        public void UpdateProgress(ProgressToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            // Progress does not set State; it only keeps the timeout from expiring by refreshing
            // the timestamp.
            Logger.AddInfo($"DiscoveryHsBus.ProgressToken T={body.TaskStatus} S={body.Submasters} D={body.Devices} K={body.Sync}", "DiscoveryHsBus");
            
            var evProgress = new DiscoveryHsBusEvent(HsbusState.Discovering, body);
            EventSrv.Publish(evProgress);
        }
        
        public void UpdateResult(ResultToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            // A result is not the end of the task: State stays Discovering until the end token
            // arrives.
            State = HsbusState.Discovering;
            Logger.AddInfo("DiscoveryHsBus.ResultToken  ", "DiscoveryHsBus");
            
            // The content is handled before the event is published, so subscribers see the
            // helper's work already done.
            DiscoveryHsBusHelper.ManageJObject(body.Content);
            
            // The Idle value with null progress only goes to subscribers; State in this object
            // stays Discovering.
            var evResult = new DiscoveryHsBusEvent(HsbusState.Idle, null);
            EventSrv.Publish(evResult);
        }
        
        public void UpdateEnd(EndToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            // Comparing from the literal side makes a null ErrorInfo give DiscoveredError instead
            // of throwing.
            State = ("OK".Equals(body.ErrorInfo) ? HsbusState.Discovered : HsbusState.DiscoveredError);
            Logger.AddInfo("DiscoveryHsBus.EndToken ", "DiscoveryHsBus");
        }

        public bool IsNotRunning(int tout = 10)
        {
            if (State == HsbusState.Discovering)
            {
                // With tout 10, no token for more than 10 seconds turns Discovering into
                // DiscoveredTimeout.
                if (DateTime.Now - TimeStampProgress > TimeSpan.FromSeconds(tout)) {State = HsbusState.DiscoveredTimeout; return true;}
                return false;
            }  
            if (State == HsbusState.Discovered) return true;
            if (State == HsbusState.DiscoveredError) return true;
            if (State == HsbusState.DiscoveredTimeout) return true;
            // Idle returns false, so a discovery that was never started is not reported as
            // finished.
            return false;
        }
    }
}
