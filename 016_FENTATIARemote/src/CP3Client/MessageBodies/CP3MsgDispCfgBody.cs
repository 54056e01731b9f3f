using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    /// <summary>
    /// The constructor fills Value with a fixed JSON configuration as a string; callers only set
    /// Id.
    /// </summary>
    public class CP3MsgDispCfgBody : IBody
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CP3MsgDispCfgBody()
        {
            Value = "{\"nonfulltxtcfg\":0, \"fulltxtcfg\":0, \"brightness\":3, \"nonfulltxt\":\"LS0/IT8pKCUm\", \"fulltxt\":\"Lz8h\"}";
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
