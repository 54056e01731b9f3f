/*
 * Follows a Dali2 scan and turns its streamed messages into events. Start, notify, item and end
 * bodies set DataReceived, refresh TimeStampProgress and set State. Notify bodies tagged "scan"
 * are deserialized into ProgressScan and published as Dali2ScanEvent. Item bodies are deserialized
 * according to their Item tag into gear, device or instance records and published as the matching
 * event. IsNotRunning is polled to detect the end of the scan or 10 seconds of silence.
 */
using Newtonsoft.Json;
using NLog;
using System;
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2.SpecificAsset;
using FENTATIA.Extensions;
using FENTATIA.Model.CtrlManager.Dali2Scan;
using FENTATIA.Model.CtrlManager.Dali2Scan.Events;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Tasks.Dali2Scan;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDali2Scan : CtrlDataGroup
    {
        public CtrlDataGroupDali2Scan()
        {
            Reset();
        }

        public CtrlDataEnum State { get; set; }
        public DateTime TimeStampProgress { get; set; }
        public string Message { get; set; }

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
        
        public void UpdateEnd(EndToken body)
        {
            if (body == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.Endeed;
        }
        
        public void UpdateNotify(MsgBodyDali2Notify body)
        {
            if (body == null) return;
            // A body without Obj is ignored completely, so it neither keeps the scan alive nor
            // changes State.
            if (body.Obj == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.Running;

            // Other Item tags still count as activity but publish nothing.
            if (body.Item == "scan") 
            {
                // Obj is turned into its string form and parsed as JSON into ProgressScan.
                var evBuild = new Dali2ScanEvent(JsonConvert.DeserializeObject<ProgressScan>(body.Obj.ToString()));
                EventSrv.Publish(evBuild);
            }
        }
    
        public void UpdateItem(MsgBodyDali2Item body)
        {
            if (body == null) return;
            if (body.Obj == null) return;
            
            DataReceived = true;
            TimeStampProgress = DateTime.Now;
            State = CtrlDataEnum.Running;
            
            // Tag matching is exact and case-sensitive; an unknown tag only refreshes the
            // timestamp and State.
            if (body.Item == "gear") 
            {
                var item = JsonConvert.DeserializeObject<RecordGearStd>(body.Obj.ToString());
                // Both gear kinds go out as Dali2ItemGearEvent, so GearObj is what lets
                // subscribers tell a Basic record (from "gear") from a Tc record (from "geartc8").
                item.GearObj = GearObjEnum.Basic;
                var evBuild = new Dali2ItemGearEvent(item);
                EventSrv.Publish(evBuild);
            }
            
            if (body.Item == "geartc8") 
            {
                var item = JsonConvert.DeserializeObject<RecordGearTc>(body.Obj.ToString());
                item.GearObj = GearObjEnum.Tc;
                var evBuild = new Dali2ItemGearEvent(item);
                EventSrv.Publish(evBuild);
                return;
            }

            if (body.Item == "dev") 
            {
                var item = JsonConvert.DeserializeObject<RecordDevice>(body.Obj.ToString());
                var evBuild = new Dali2ItemDeviceEvent(item);
                EventSrv.Publish(evBuild);
                return;
            }

            if (body.Item == "inst") 
            {
                // Instances are built by InstanceHelper from the string form of Obj rather than by
                // a direct JsonConvert call.
                var item = InstanceHelper.GetFromSerializedObject(body.Obj.ToString());
                var evBuild = new Dali2ItemInstanceEvent(item);
                EventSrv.Publish(evBuild);
            }
        }
        public bool IsNotRunning(int tout = 10)
        {
            if (State == CtrlDataEnum.Idlle) return true;
            if (State == CtrlDataEnum.Endeed) return true;
            // Running or EndeedTimeout fall through to here; more than 10 seconds since the last
            // message sets EndeedTimeout and reports the scan as not running.
            if (DateTime.Now - TimeStampProgress > TimeSpan.FromSeconds(10)) {State = CtrlDataEnum.EndeedTimeout; return true;}
            return false;
        }
    }
}
