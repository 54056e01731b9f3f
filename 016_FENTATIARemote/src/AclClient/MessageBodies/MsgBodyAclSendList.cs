/*
 * Message body holding one success flag, which the constructor sets.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.AclClient.MessageBodies
{
	public class MsgBodyAclSendList : IBody
	{
		public bool Success { get; set; }

		public MsgBodyAclSendList(bool success)
		{
			Success = success;
		}
	}
}
