/*
 * Holds two integers and a raw JSON object left unparsed.
 */
using Newtonsoft.Json.Linq;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class SignalInfo
    {
        public int I { get; set; }

        public int T { get; set; }

        public JObject S { get; set; }
    }
}
