/*
 * Keeps the web server settings reported by the device. A reply to a set request carries the
 * password flags and both ports, while a reply to a get request carries only the ports and
 * EnableHttp. Each reply stamps its own time and moves its own request state from Waiting to
 * Received.
 */
using NLog;
using System;
using FENTATIA.Extensions;
using FENTATIA.Remote.CmtClient.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupHttp : CtrlDataGroup
    {
        public bool WrongPassword { get; set; }
        public bool ProtectedWithPassword { get; set; }
        public int PortS { get; set; }
        public int Port { get; set; }
        public bool EnableS { get; set; }
        
        public CtrlDataGroupHttp()
        {
        }

        public void UpdateSet(MsgBodyToolSetHttpsSettings body)
        {
            if (body == null) return;
            
            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            
            // Unsolicited set replies still update the fields but leave StateSet unchanged.
            if(StateSet == CtrlRquestEnum.Waiting) StateSet = CtrlRquestEnum.Received;

            WrongPassword = body.WrongPassword;
            ProtectedWithPassword = body.ProtectedWithPassword;
            PortS = body.HttpsPort;
            Port = body.HttpPort;
            // EnableS takes the body's EnableHttp value.
            EnableS = body.EnableHttp;
            Logger.AddInfo($"SetHttps message received HTTPS={body.HttpsPort} HTTP={body.HttpPort} Enable={body.EnableHttp}", "Ctrl");
        }

        public void UpdateGet(MsgBodyToolGetHttpsSettings body)
        {
            if (body == null) return;
            
            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            
            if(StateGet == CtrlRquestEnum.Waiting) StateGet = CtrlRquestEnum.Received;

            // WrongPassword and ProtectedWithPassword are not in this reply, so they keep the
            // values from the last set reply.
            PortS = body.HttpsPort;
            Port = body.HttpPort;
            EnableS = body.EnableHttp;
            Logger.AddInfo($"GetHttps message received HTTPS={body.HttpsPort} HTTP={body.HttpPort} Enable={body.EnableHttp}", "Ctrl");
        }
    }
}
