namespace Ixritor.Dispatcher.Library.Json.Messages.v1
{
    /// <summary>
    /// v1 message header; id and repId pair a reply with its request.
    /// </summary>
    public class Header : IHeaderV1
    {
        public enum KindTypes
        {
            REQ, // Request

            REP, // Reply

            /// <summary>
            /// ACK and NACK still set repId like REP does.
            /// </summary>
            ACK, // Alternative to 'rep', with simpler processing

            NACK, // Alternative to 'rep', with simpler processing
        }

        public Header()
        {
            // Default source, replaced by PrepareMessageToSend for messages sent through
            // MessageSender.
            source = "SxTool";
        }

        public string destination { get; set; }
        public long id { get; set; }
        public string source { get; set; }
        public int timestamp { get; set; }
        public long repId { get; set; }
        public KindTypes kind { get; set; }
        public int priority { get; set; }
    }
}
