/*
 * Stores the controller's network settings from two replies: the reply to a set request, which
 * also carries the password flags, and the reply to a get request. Both overwrite the same
 * address, gateway and DNS fields, so the last reply processed wins. Each reply moves its own
 * request state from Waiting to Received.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.CmtClient.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupNwk : CtrlDataGroup
	{
		public bool WrongPassword { get; set; }
		public bool ProtectedWithPassword { get; set; }

		public string Hostname { get; set; } = string.Empty;
		public bool IsDhcp { get; set; }
		public string IpAddress { get; set; } = string.Empty;
		public string SubnetMask { get; set; } = string.Empty;
		public string DefaultGateway { get; set; } = string.Empty;

		/// <summary>
		/// Use DHCP to get DNS server addresses
		/// </summary>
		public bool IsDnsAuto { get; set; }

		public string DnsPreferred { get; set; } = string.Empty;
		public string DnsAlternative { get; set; } = string.Empty;

		public void UpdateSet(MsgBodyToolSetNetworkSettings body)
		{
			if (body == null) { return; }
			DataReceived = true;
			LastTimeStampSet = DateTime.Now;
			// Only a pending request is marked Received; any other state is left as it is, so a
			// reply arriving outside a request does not alter request tracking.
			if (StateSet == CtrlRquestEnum.Waiting)
			{
				StateSet = CtrlRquestEnum.Received;
			}
			WrongPassword = body.WrongPassword;
			ProtectedWithPassword = body.ProtectedWithPassword;
			Hostname = body.Hostname;
			IsDhcp = body.IsDhcp;
			IpAddress = body.IpAddress;
			SubnetMask = body.SubnetMask;
			DefaultGateway = body.DefaultGateway;
			IsDnsAuto = body.IsDnsAuto;
			DnsPreferred = body.DnsPreferred;
			DnsAlternative = body.DnsAlternative;
			Logger.AddInfo($"ToolSetNetworkSettings message received ", "Ctrl");
		}

		public void UpdateGet(MsgBodyToolGetNetworkSettings body)
		{
			if (body == null) { return; }
			LastTimeStampGet = DateTime.Now;
			// This reply leaves DataReceived and the password flags untouched and only refreshes
			// the address and DNS fields.
			if (StateGet == CtrlRquestEnum.Waiting)
			{
				StateGet = CtrlRquestEnum.Received;
			}
			Hostname = body.Hostname;
			IsDhcp = body.IsDhcp;
			IpAddress = body.IpAddress;
			SubnetMask = body.SubnetMask;
			DefaultGateway = body.DefaultGateway;
			IsDnsAuto = body.IsDnsAuto;
			DnsPreferred = body.DnsPreferred;
			DnsAlternative = body.DnsAlternative;
			Logger.AddInfo($"ToolGetNetworkSettings message received ", "Ctrl");
		}
	}
}
