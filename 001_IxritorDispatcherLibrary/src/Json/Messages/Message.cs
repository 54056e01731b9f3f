/*
 * Plain holder for a message's version, type name, header and body.
 */
namespace Ixritor.Dispatcher.Library.Json.Messages
{
    public class Message : IMessage
    {
        public IBody body { get; set; }
        public IHeader header { get; set; }
        public int version { get; set; }
        public string type { get; set; }
    }
}
