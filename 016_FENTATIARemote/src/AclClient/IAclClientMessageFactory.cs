/*
 * Declares the one message-building call that the ACL factory implements.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.AclClient
{
	public interface IAclClientMessageFactory
	{
		IMessage AclSendListMsg();
	}
}
