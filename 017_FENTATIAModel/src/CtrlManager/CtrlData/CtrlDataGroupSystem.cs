/*
 * Holds the controller's live system information: identity, which services are switched on,
 * connection status, modem details, resource use and database figures. Update copies a live
 * system-info message field by field and stamps the receive time. GetIsSecureEdition derives the
 * edition from the stored part number, so its answer reflects the last Update.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupSystem : CtrlDataGroup
	{
		/// <summary>
		/// Name of the project the controller runs, shown first by the about window; the live system
		/// information carries no such field, so it stays null until something sets it.
		/// </summary>
		public string ProjectName { get; set; }
		public string CtrlPn { get; set; }
		public string CtrlMac { get; set; }
		public string CtrlSn { get; set; }
		public string CtrlFw { get; set; }

		public bool ReportOn { get; set; }
		public bool SecureBridgeOn { get; set; }
		public bool VpnOn { get; set; }
		public bool WebApiOn { get; set; }
		public bool AzureOn { get; set; }
		public bool AwsOn { get; set; }
		public bool EdpOn { get; set; }
		public bool MqttOn { get; set; }
		public bool EnelXOn { get; set; }
		public bool Em2On { get; set; }

		public bool LanStatus { get; set; }
		/// <summary>
		/// Kept as the integer received, unlike the boolean LAN, WiFi and internet status flags.
		/// </summary>
		public int ModemStatus { get; set; }
		public bool WifiStatus { get; set; }
		public bool InternetStatus { get; set; }

		public string MobileConnectionOn { get; set; }
		public string ModemIp { get; set; }
		public int ModemSignalStrength { get; set; }
		public string ModemProvider { get; set; }

		public int CpuUsed { get; set; }
		public int CpuAvailable { get; set; }
		public int MemUsed { get; set; }
		public int MemAvailable { get; set; }
		public int DiskUsed { get; set; }
		public int DiskAvailable { get; set; }
		public bool Usb { get; set; }
		public bool Sd { get; set; }

		public int DbSize { get; set; }
		/// <summary>
		/// Database dates and sample values are stored as the integers received, with no conversion
		/// in this class.
		/// </summary>
		public int DbCreationDate { get; set; }
		public int DbFirstSample { get; set; }
		public int DbLastSample { get; set; }

		public void Update(MsgBodyLiveSystemInfo body)
		{
			if (body == null) { return; }
			DataReceived = true;
			LastTimeStampGet = DateTime.Now;
			CtrlPn = body.CtrlPn;
			CtrlMac = body.CtrlMac;
			CtrlSn = body.CtrlSn;
			// The firmware value is filled from the message's revision field.
			CtrlFw = body.CtrlRev;
			ReportOn = body.ReportOn;
			SecureBridgeOn = body.SecureBridgeOn;
			VpnOn = body.VpnOn;
			WebApiOn = body.WebApiOn;
			AzureOn = body.AzureOn;
			AwsOn = body.AwsOn;
			EdpOn = body.EdpOn;
			// This flag is filled from the message's TeldeTorOn field.
			EnelXOn = body.TeldeTorOn;
			MqttOn = body.MqttOn;
			Em2On = body.Em2On;
			LanStatus = body.LanStatus;
			ModemStatus = body.ModemStatus;
			WifiStatus = body.WifiStatus;
			InternetStatus = body.InternetStatus;

			MobileConnectionOn = body.MobileConnectionOn;
			ModemIp = body.ModemIp;
			ModemSignalStrength = body.ModemSignalStrength;
			ModemProvider = body.ModemProvider;

			CpuUsed = body.CpuUsed;
			CpuAvailable = body.CpuAvailable;
			MemUsed = body.MemUsed;
			MemAvailable = body.MemAvailable;
			DiskUsed = body.DiskUsed;
			DiskAvailable = body.DiskAvailable;
			Usb = body.Usb;
			Sd = body.Sd;

			DbSize = body.DbSize;
			DbCreationDate = body.DbCreationDate;
			DbFirstSample = body.DbFirstSample;
			DbLastSample = body.DbLastSample;
			Logger.AddDebug($"LiveSystemInfo message received ", "Ctrl");
		}

		/// <summary>
		/// A secure edition means the part number ends in the exact, case-sensitive characters SE:
		/// "XYZ-SE" gives true, while "XYZ-se" and "S" give false.
		/// </summary>
		public bool GetIsSecureEdition()
		{
			if (CtrlPn.IsNullOrEmpty()) { return false; }
			var secure = false;
			// The length check keeps Substring from throwing on a one-character part number.
			if (CtrlPn.Length >= 2)
			{
				secure = (CtrlPn.Substring(CtrlPn.Length - 2, 2) == "SE");
			}
			return secure;
		}
	}
}
