using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    /// <summary>
    /// Value is a JSON object held as a string, so it is serialized as escaped text and not as a
    /// nested object.
    /// </summary>
    class CP3MsgChangeBaysCategory : IBody
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CP3MsgChangeBaysCategory()
        {
            Value = "{\"o\":{\"c\":3, \"b\":3}}";
        }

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
        public string Value { get; set; }
    }
}
