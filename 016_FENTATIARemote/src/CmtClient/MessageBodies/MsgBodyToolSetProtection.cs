/*
 * Body holding a password from the constructor, plus Executed and WrongPassword flags that start
 * false.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolSetProtection : IBody
	{
		public string Password { get; set; }
		public bool Executed { get; set; }
		public bool WrongPassword { get; set; }

		public MsgBodyToolSetProtection(string password)
		{
			Password = password;
		}
	}
}
