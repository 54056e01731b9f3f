/*
 * Summary of controller identity, enabled services, connectivity, resource usage and database
 * state. Every property is mapped to a short JSON key through JsonProperty, so the keys define the
 * wire format and property names can change freely. Unlike MsgBodyLiveGetInfo, this body uses
 * abbreviated keys, so the same concept may appear under different names in the two bodies.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveSystemInfo : IBody   
    {
        public MsgBodyLiveSystemInfo()
        {
            // The constructor gives strings an empty value instead of null and sets every flag and
            // counter to false or 0. A field the payload omits therefore reads as empty or zero,
            // never null.
            this.CtrlPn = "";
            this.CtrlMac = "";
            this.CtrlSn = "";
            this.CtrlRev = "";
            this.ReportOn = false;
            this.SecureBridgeOn = false;
            this.VpnOn = false;
            this.WebApiOn = false;
            this.AzureOn = false;
            this.AwsOn = false;
            this.EdpOn = false;
            this.TeldeTorOn = false;
            this.MqttOn = false;
            this.Em2On = false;
            this.LanStatus = false;
            this.ModemStatus = 0;
            this.WifiStatus = false;
            this.InternetStatus = false;
            // MobileConnectionOn is a string even though its name suggests a flag, so its default
            // is an empty string rather than false.
            this.MobileConnectionOn = "";
            this.ModemIp = "";
            this.ModemSignalStrength = 0;
            this.ModemProvider = "";
            this.CpuUsed = 0;
            this.CpuAvailable = 0;
            this.MemUsed = 0;
            this.MemAvailable = 0;
            this.DiskUsed = 0;
            this.DiskAvailable = 0;
            this.DbSize = 0;
            this.DbCreationDate = 0;
            this.DbFirstSample = 0;
            this.DbLastSample = 0; 
        }

        /// <summary>
        /// pn, mac, sn and ver identify the controller.
        /// </summary>
        [JsonProperty("pn")]
        public string CtrlPn { get; set; }

        [JsonProperty("mac")]
        public string CtrlMac { get; set; }

        [JsonProperty("sn")]
        public string CtrlSn { get; set; }

        [JsonProperty("ver")]
        public string CtrlRev { get; set; }

        [JsonProperty("rep")]
        public bool ReportOn { get; set; }

        [JsonProperty("mb")]
        public bool SecureBridgeOn { get; set; }

        [JsonProperty("vpn")]
        public bool VpnOn { get; set; }

        [JsonProperty("wapi")]
        public bool WebApiOn { get; set; }

        [JsonProperty("azu")]
        public bool AzureOn { get; set; }

        [JsonProperty("aws")]
        public bool AwsOn { get; set; }

        [JsonProperty("edp")]
        public bool EdpOn { get; set; }

        /// <summary>
        /// The JSON key for this property is enel, which differs from the property name. Code
        /// matching on the raw key must use enel.
        /// </summary>
        [JsonProperty("enel")]
        public bool TeldeTorOn { get; set; }

        [JsonProperty("mqtt")]
        public bool MqttOn { get; set; }

        [JsonProperty("em2")]
        public bool Em2On { get; set; }

        [JsonProperty("lan")]
        public bool LanStatus { get; set; }

        /// <summary>
        /// ModemStatus is an int and not a bool like the neighbouring status fields, so its states
        /// can take more than two values.
        /// </summary>
        [JsonProperty("mdm")]
        public int ModemStatus { get; set; }

        [JsonProperty("wifi")]
        public bool WifiStatus { get; set; }

        [JsonProperty("inet")]
        public bool InternetStatus { get; set; }

        [JsonProperty("mobc")]
        public string MobileConnectionOn { get; set; }

        [JsonProperty("mdmip")]
        public string ModemIp { get; set; }

        [JsonProperty("mdml")]
        public int ModemSignalStrength { get; set; }

        [JsonProperty("prov")]
        public string ModemProvider { get; set; }

        /// <summary>
        /// The CPU, memory and disk pairs are plain ints whose units are not defined in this class.
        /// Keep the unit used by the sender when comparing used against available.
        /// </summary>
        [JsonProperty("cpuu")]
        public int CpuUsed { get; set; }

        [JsonProperty("cpua")]
        public int CpuAvailable { get; set; }

        [JsonProperty("memu")]
        public int MemUsed { get; set; }

        [JsonProperty("mema")]
        public int MemAvailable { get; set; }

        [JsonProperty("dsku")]
        public int DiskUsed { get; set; }

        [JsonProperty("dska")]
        public int DiskAvailable { get; set; }

        /// <summary>
        /// Usb and Sd are the only properties the constructor does not assign. They still start
        /// false, which is the bool default.
        /// </summary>
        [JsonProperty("usb")]
        public bool Usb { get; set; }

        [JsonProperty("sd")]
        public bool Sd { get; set; }

        [JsonProperty("dbsz")]
        public int DbSize { get; set; }

        /// <summary>
        /// The database timestamps are int fields, so a value that does not fit in 32 bits will not
        /// deserialize into them.
        /// </summary>
        [JsonProperty("dbage")]
        public int DbCreationDate { get; set; }

        [JsonProperty("dbfsd")]
        public int DbFirstSample { get; set; }

        [JsonProperty("dblsd")]
        public int DbLastSample { get; set; }
    }
}
