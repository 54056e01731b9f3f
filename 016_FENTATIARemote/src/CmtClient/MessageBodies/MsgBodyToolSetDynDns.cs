/*
 * Body carrying dynamic DNS settings: an enabled flag, provider, user, password and domain. The
 * parameterless constructor leaves every value at its default, so an instance can also be built
 * empty and filled through the setters.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolSetDynDns : IBody
	{
		public bool Enabled { get; set; }
		public string Provider { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public string Domain { get; set; }

		public MsgBodyToolSetDynDns() { }

		public MsgBodyToolSetDynDns(bool enabled, string provider, string user, string password, string domain)
		{
			Enabled = enabled;
			Provider = provider;
			User = user;
			Password = password;
			Domain = domain;
		}
	}
}
