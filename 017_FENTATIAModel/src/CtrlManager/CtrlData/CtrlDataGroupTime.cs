/*
 * Holds the controller's date, time zone and NTP settings as reported in replies to set and get
 * date-time requests. UpdateSet and UpdateGet copy the same fields. They differ only in which
 * timestamp and request state they touch, and each moves its state from Waiting to Received. Both
 * record the PC's own UTC epoch at the moment of reception, so the controller clock can be
 * compared with the PC clock in the debug log. Reset returns every value to empty.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Remote.CmtClient.MessageBodies;
using DateTimeExtensions = FENTATIA.Extensions.DateTimeExtensions;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    public class CtrlDataGroupTime : CtrlDataGroup
    {
        public CtrlDataGroupTime()
        {
            // Started as an empty list so Reset can call Clear before any reply arrives.
            NtpServers = new List<string>();
        }

        public int TimeUtcPc { get; set; }
        public int TimeUtc { get; set; }
        public int TimeLocal { get; set; }
        public string? TimeUtcTxt { get; set; }   
        public string? TimeLocalTxt { get; set; }   
        public string? PcLocalTxt { get; set; }
        public string TimeZone { get; set; } = string.Empty;
        public bool NtpEnable { get; set; }
        public IList<string> NtpServers { get; set; }

        public void Reset()
        {
            TimeUtcPc = 0;
            TimeUtc = 0;
            TimeLocal = 0;
            PcLocalTxt = string.Empty;
            TimeUtcTxt = string.Empty;
            TimeLocalTxt = string.Empty;
            TimeZone = string.Empty;
            NtpEnable = false;
            // Clears the list in place; after an update this is the list object that came with the
            // message.
            NtpServers.Clear();
        }

        public void UpdateSet(MsgBodyToolSetDateTime? body)
        {
            if (body == null)
                return;
            DataReceived = true;
            LastTimeStampSet = DateTime.Now;
            // Only a pending request is marked Received; a reply that arrives with no request
            // waiting leaves StateSet unchanged.
            if (StateSet == CtrlRquestEnum.Waiting)
                StateSet = CtrlRquestEnum.Received;
            TimeUtc = body.TimeUtc;
            TimeLocal = body.TimeLocal;
            // Captured at reception so TimeUtc and TimeUtcPc describe the same moment on the two
            // clocks.
            TimeUtcPc = DateTime.Now.ToEpochUtc();
            TimeZone = body.TimeZone;
            NtpEnable = body.NtpEnable; 
            // The message's list is assigned directly, replacing the list created in the
            // constructor.
            NtpServers = body.NtpServers;

            var tUtc = DateTimeExtensions.GetDateTimeFromEpoch(TimeUtc).ToStringCurrentCulture();
            var tLoc = DateTimeExtensions.GetDateTimeFromEpoch(TimeLocal).ToStringCurrentCulture();
            var tPC = DateTimeExtensions.GetDateTimeFromEpoch(TimeUtcPc).ToStringCurrentCulture();
            Logger.AddDebug($"DateTime CtrlUtc={tUtc}  CtrlLoc={tLoc} PcUtc={tPC}", CtrlTags);
        }

        public void UpdateGet(MsgBodyToolGetDateTime? body)
        {
            if (body==null)
                return;
            DataReceived = true;
            LastTimeStampGet = DateTime.Now;
            // Same rule as in UpdateSet, applied to the get request's state.
            if (StateGet == CtrlRquestEnum.Waiting)
                StateGet = CtrlRquestEnum.Received;
            TimeUtc = body.TimeUtc;
            TimeLocal = body.TimeLocal;
            TimeUtcPc = DateTime.Now.ToEpochUtc();
            TimeZone = body.TimeZone;
            NtpEnable = body.NtpEnable;
            NtpServers = body.NtpServers;

            var tUtc = DateTimeExtensions.GetDateTimeFromEpoch(TimeUtc).ToStringCurrentCulture();
            var tLoc = DateTimeExtensions.GetDateTimeFromEpoch(TimeLocal).ToStringCurrentCulture();
            var tPC = DateTimeExtensions.GetDateTimeFromEpoch(TimeUtcPc).ToStringCurrentCulture();
            Logger.AddDebug($"DateTime CtrlUtc={tUtc}  CtrlLoc={tLoc} PcUtc={tPC}", CtrlTags);
        }
    }
}
