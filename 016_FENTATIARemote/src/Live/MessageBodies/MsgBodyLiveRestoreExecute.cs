/*
 * Body of a restore request; the constructor's filename argument is stored as FilePath, and
 * Success holds the result.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveRestoreExecute : IBody
    {
        public string FilePath { get; set; }
        public bool Success { get; set; }

        public MsgBodyLiveRestoreExecute(string filename)
        {
            FilePath = filename;
        }
    }
}
