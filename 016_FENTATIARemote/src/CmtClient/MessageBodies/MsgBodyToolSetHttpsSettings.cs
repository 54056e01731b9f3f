/*
 * Body whose only constructor sets the HTTPS port, the HTTP port and the HTTP enable flag.
 * Executed, WrongPassword and ProtectedWithPassword start false and change only through their
 * setters.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolSetHttpsSettings : IBody
	{
		public bool Executed { get; set; }
		public bool WrongPassword { get; set; }
		public bool ProtectedWithPassword { get; set; }
		public int HttpsPort { get; set; }
		public int HttpPort { get; set; }
		public bool EnableHttp { get; set; }

		public MsgBodyToolSetHttpsSettings(int httpsPort, int httpPort, bool enableHttp)
		{
			HttpsPort = httpsPort;
			HttpPort = httpPort;
			EnableHttp = enableHttp;
		}
	}
}
