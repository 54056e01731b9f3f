/*
 * Body of a live backup request, carrying the storage type as a string given at construction and a
 * Success flag.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveBackupExecute : IBody
    {
        public string StorageTypeStr { get; set; }
        public bool Success { get; set; }

        public MsgBodyLiveBackupExecute(string storagetype)
        {
            StorageTypeStr = storagetype;
        }
    }
}
