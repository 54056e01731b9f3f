/*
 * Body of a recovery list request, carrying a storage type string set at construction and a
 * Success result flag.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveGetRecoveryList : IBody
    {
        public string StorageTypeStr { get; set; }
        public bool Success { get; set; }

        public MsgBodyLiveGetRecoveryList(string storagetype)
        {
            StorageTypeStr = storagetype;
        }
    }
}
