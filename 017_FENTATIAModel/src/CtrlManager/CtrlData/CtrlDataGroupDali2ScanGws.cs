/*
 * Tracks a scan for Dali2 gateways. A start token sets Discovering, and an end token sets
 * Discovered or DiscoveredError and publishes a Dali2ScanGwsEvent that carries the error text and
 * the gateways found. Both tokens refresh TimeStampProgress, which IsNotRunning compares with the
 * tout limit while the state is Discovering.
 */
using Newtonsoft.Json;
using NLog;
using System;
using FENTATIA.Model.CtrlManager.Dali2ScanGws;
using FENTATIA.Model.CtrlManager.DiscoveryHsBus;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Remote.Tasks.Dali2ScanGws;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDali2ScanGws : CtrlDataGroup
    {
        public CtrlDataGroupDali2ScanGws()
        {
            Reset();
        }
        
        public Dali2ScanGwsState State { get; set; }
        public DateTime TimeStampProgress { get; set; }
        public int TaskStatus { get; set; }
        public int Submasters { get; set; }
        public int Devices { get; set; }
        public int LlpToDo { get; set; }

        public void Reset()
        {
            State = Dali2ScanGwsState.Idle;
            TimeStampProgress = DateTime.Now;
        }
        
        public void UpdateStart(StartToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = Dali2ScanGwsState.Discovering;
            Logger.AddInfo("Dali2.StartToken ", "DiscoveryHsBus");
        }
        
        public void UpdateEnd(EndToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            // Only the exact text "OK" counts as success; null, empty, "ok" or any other text
            // gives DiscoveredError.
            var noOkResult = (string.IsNullOrEmpty(body.ErrorInfo) || !body.ErrorInfo.Equals("OK"));
            State = noOkResult ? Dali2ScanGwsState.DiscoveredError : Dali2ScanGwsState.Discovered;
            Logger.AddInfo("Dali2.EndToken ", "DiscoveryHsBus");
                
            // The event is published for failed scans too, with the raw ErrorInfo, so subscribers
            // must check that value themselves.
            var evBuild = new Dali2ScanGwsEvent(body.ErrorInfo, body.Gws);
            EventSrv.Publish(evBuild);
        }

        public bool IsNotRunning(int tout = 10)
        {
            if (State == Dali2ScanGwsState.Discovering)
            {
                // With the default tout of 10, a Discovering state whose last token came 11
                // seconds ago becomes DiscoveredTimeout.
                if (DateTime.Now - TimeStampProgress > TimeSpan.FromSeconds(tout)) {State = Dali2ScanGwsState.DiscoveredTimeout; return true;}
                return false;
            }  
            if (State == Dali2ScanGwsState.Discovered) return true;
            if (State == Dali2ScanGwsState.DiscoveredError) return true;
            if (State == Dali2ScanGwsState.DiscoveredTimeout) return true;
            // Idle returns false, so a scan that was never started does not count as finished.
            return false;
        }
    }
}
