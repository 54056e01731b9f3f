/*
 * Same layout as the protection body: a password from the constructor, plus Executed and
 * WrongPassword, both false at first.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolUnlock : IBody
	{
		public string Password { get; set; }
		public bool Executed { get; set; }
		public bool WrongPassword { get; set; }

		public MsgBodyToolUnlock(string password)
		{
			Password = password;
		}
	}
}
