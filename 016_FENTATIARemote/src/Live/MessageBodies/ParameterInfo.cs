/*
 * Pairs an integer with a raw JSON object left unparsed.
 */
using Newtonsoft.Json.Linq;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class ParameterInfo
    {
        public int I { get; set; }

        public JObject S { get; set; }
    }
}
