/*
 * Stores the dynamic DNS settings reported by the device. Replies to set and to get requests copy
 * the same five fields from the body, so whichever reply arrives last wins. Each reply also moves
 * its own request state from Waiting to Received and stamps its own time.
 */
using NLog;
using Newtonsoft.Json.Linq;
using System;
using FENTATIA.Extensions;
using FENTATIA.Remote.CmtClient.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupDynDns : CtrlDataGroup
    {
        public bool Enabled { get; set; }
        public string Provider { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        public string Domain { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        public void UpdateSet(MsgBodyToolSetDynDns body)
        {
            if (body == null) return;
            
            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            
            // Only a pending request is marked Received; an unsolicited reply still updates the
            // fields but leaves StateSet as it is.
            if(StateSet == CtrlRquestEnum.Waiting) StateSet = CtrlRquestEnum.Received;

            Enabled = body.Enabled;
            Provider = body.Provider;
            User = body.User;
            Domain = body.Domain;
            Password = body.Password;
            Logger.AddInfo("ToolSetDynDns message received ", "Ctrl"); 
        }

        public void UpdateGet(MsgBodyToolGetDynDns body)
        {
            if (body == null) return;
            
            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            
            // The same rule holds for the get request: StateGet moves only from Waiting.
            if(StateGet == CtrlRquestEnum.Waiting) StateGet = CtrlRquestEnum.Received;

            Enabled = body.Enabled;
            Provider = body.Provider;
            User = body.User;
            Domain = body.Domain;
            Password = body.Password;
            Logger.AddInfo("ToolGetDynDns message received ", "Ctrl");
        }
    }
}
