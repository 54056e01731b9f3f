/*
 * Builds the version-1 request that asks the ACL dispatcher client for its list, through one
 * lazily created shared instance. Init stores a static Random, or a new one when given null, and
 * must run before AclSendListMsg, because the default header draws its request id from that
 * Random.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using System;
using FENTATIA.Remote.AclClient.MessageBodies;
using FENTATIA.Remote.Interfaces;

namespace FENTATIA.Remote.AclClient
{
	public class AclClientMessageFactory: IMessageFactory, IAclClientMessageFactory
	{
		private static Lazy<AclClientMessageFactory> _instance = new Lazy<AclClientMessageFactory>(() => { return new AclClientMessageFactory(); });

		private static Random _random;

        public static AclClientMessageFactory Instance => _instance.Value;

        public void Init(Random random)
        {
            // The field is static, so this Random is shared by every message built after the call.
            _random = random ?? new Random();
        }

		public IMessage AclSendListMsg()
		{
			return new Message
			{
				type = "AclSendListMsg",
				version = 1,
				header = GetDefaultHeader(),
				body = new MsgBodyAclSendList(true)
			};
		}


		private IHeaderV1 GetDefaultHeader()
        {
			return new Header
			{
				kind = Header.KindTypes.REQ,
				destination = "AclDispatcherClient",
				id = _random.Next()
			};
		}

	}
}
