/*
 * Declares the single call that builds the database management send-list message as an IMessage.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.DbManagementClient.MessageBodies;
using FENTATIA.Remote.Interfaces;

namespace FENTATIA.Remote.DbManagementClient
{
    public interface IDbManagementClientMessageFactory
    {
        public IMessage DbManagementSendListMsg();
    }
}
