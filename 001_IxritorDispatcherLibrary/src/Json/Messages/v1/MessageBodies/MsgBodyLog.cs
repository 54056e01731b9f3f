using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ixritor.Dispatcher.Library.Json.Messages.v1.MessageBodies
{
    /// <summary>
    /// Body of the "log" message type.
    /// </summary>
    public class MsgBodyLog : IBody
    {
        /// <summary>
        /// Levels travel as their names, such as "ERROR", not as numbers, so renaming a member
        /// changes the wire format.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LogLevel
        {
            FATAL,

            ERROR,

            WARN,

            INFO,

            TRACE,
        }

        [JsonProperty("level")]
        public LogLevel Level { get; set; }

        /// <summary>
        /// Human-friendly message meant to be displayed on screen
        /// </summary>
        [JsonProperty("usrmsg")]
        public string UserMessage { get; set; }

        /// <summary>
        /// More technical message, typically for exceptions, call-stacks, details, etc.
        /// In other words, this one is for a developer's eyes.
        /// </summary>
        [JsonProperty("sysmsg")]
        public string SystemMessage { get; set; }
    }
}
