using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    /// <summary>
    /// Numeric display update for one module; Timestamp stays 0 unless set.
    /// </summary>
    public class CP3MsgDispValBody : IBody
    {
        /// <summary>
        /// Module / Function id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Timestamp when data acquired
        /// </summary>
        public int Timestamp { get; set; }
        /// <summary>
        /// Value to display
        /// </summary>
        public int Value { get; set; }
    }
}
