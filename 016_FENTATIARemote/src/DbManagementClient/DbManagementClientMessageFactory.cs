/*
 * Creates DbManagementSendList request messages through a lazily created shared instance. Init
 * must run before any message is built. It stores the generator in a static field that
 * GetDefaultHeader reads for every header id; if it has not run, _random is null and building a
 * message throws.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using System;
using FENTATIA.Remote.DbManagementClient.MessageBodies;
using FENTATIA.Remote.Interfaces;

namespace FENTATIA.Remote.DbManagementClient
{
    public class DbManagementClientMessageFactory : IMessageFactory, IDbManagementClientMessageFactory
    {
        private static Random _random;

        private static readonly Lazy<DbManagementClientMessageFactory> _instance = new Lazy<DbManagementClientMessageFactory>(() => new DbManagementClientMessageFactory());

        public static DbManagementClientMessageFactory Instance => _instance.Value;

        public void Init(Random random)
        {
            // A null argument falls back to a new Random. Calling Init again replaces the
            // generator for every instance, because the field is static.
            _random = random ?? new Random();
        }

        #region Functions

        public IMessage DbManagementSendListMsg()
        {
            return new Message
            {
                type = "DbManagementSendList",
                version = 1,
                header = GetDefaultHeader(),
                body = new MsgBodyDbManagementSendList(true)
            };
        }

        #endregion

        #region Private
        
        private IHeaderV1 GetDefaultHeader()
        {
            return new Header()
            {
                kind = Header.KindTypes.REQ,
                destination = "DbManagementDispatcherClient",
                id = _random.Next()
            };
        }

        public DbManagementClientMessageFactory() { }

        #endregion
    }
}
