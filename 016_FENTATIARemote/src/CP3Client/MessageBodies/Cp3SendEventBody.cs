/*
 * Body for the CP3SendEvents message: a caller-supplied list of events, each holding five integer
 * fields that are passed through unchanged.
 */
using Dispatcher.Library.Json.Messages;
using System.Collections.Generic;

namespace FENTATIA.Remote.CP3Client.MessageBodies
{
    public class Cp3SendEventBody:  IBody
    {
        public List<Event> Events { get; set; }
    }

    public class Event
    {
        public int Timestamp { get; set; }
        public int IdObject { get; set; }
        public int Diagnostic { get; set; }
        public int EventType { get; set; }
        public int DataType { get; set; }
    }
}
