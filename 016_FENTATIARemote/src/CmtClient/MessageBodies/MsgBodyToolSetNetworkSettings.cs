/*
 * Body carrying network settings: host name, DHCP flag, IP address, subnet mask, gateway,
 * automatic-DNS flag and two DNS servers, plus three status flags. The full constructor takes the
 * eight settings in that order, and the parameterless one leaves every value at its default.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolSetNetworkSettings : IBody
	{
		public MsgBodyToolSetNetworkSettings() { }

		public MsgBodyToolSetNetworkSettings(string hostname, bool isDhcp, string ipAddress, string subnetMask, string defaultGateway, bool isDnsAuto, string dnsPreferred, string dnsAlternative)
		{
			// These are set to false, the default a bool gets anyway, which is also what the
			// parameterless constructor leaves them at.
			Executed = false;
			WrongPassword = false;
			ProtectedWithPassword = false;
			Hostname = hostname;
			IsDhcp = isDhcp;
			IpAddress = ipAddress;
			SubnetMask = subnetMask;
			DefaultGateway = defaultGateway;
			IsDnsAuto = isDnsAuto;
			DnsPreferred = dnsPreferred;
			DnsAlternative = dnsAlternative;
		}
		public bool Executed { get; set; }

		public bool WrongPassword { get; set; }

		public bool ProtectedWithPassword { get; set; }

		public string Hostname { get; set; }

		public bool IsDhcp { get; set; }

		public string IpAddress { get; set; }

		public string SubnetMask { get; set; }

		public string DefaultGateway { get; set; }

		public bool IsDnsAuto { get; set; }

		public string DnsPreferred { get; set; }

		public string DnsAlternative { get; set; }
	}
}
