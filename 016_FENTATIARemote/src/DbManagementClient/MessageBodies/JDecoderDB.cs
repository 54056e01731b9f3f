/*
 * Maps the "DbManagementSendList" type string, the one the DbManagement factory writes, to
 * MsgBodyDbManagementSendList. That body's only field is a Success flag, which is set through its
 * constructor.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax;
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.DbManagementClient.MessageBodies
{
    class JDecoderDbManagementBodies : JsonBodyDecoder
    {
        public JDecoderDbManagementBodies()
        {
            SystemName = "JDecoderDbManagementBodies";

            FluentJsonBodyDecoder.WillDecode(this).BodyOfMessage("DbManagementSendList").Using.Class<MsgBodyDbManagementSendList>();
        }
    }

    public class MsgBodyDbManagementSendList : IBody
    {
        public bool Success { get; set; }

        public MsgBodyDbManagementSendList(bool success)
        {
            Success = success;
        }
    }
}
