/*
 * Its constructor registers MsgBodyAclSendList as the class that decodes bodies of messages named
 * AclSendList.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;

namespace FENTATIA.Remote.AclClient.MessageBodies
{
	class JDecoderAclBodies : JsonBodyDecoder
	{
		public JDecoderAclBodies()
		{
			SystemName = "JDecoderAclBodies";

			FluentJsonBodyDecoder
			   .WillDecode(this).BodyOfMessage("AclSendList").Using.Class<MsgBodyAclSendList>();
	
		}

	}
}
