/*
 * A module entry pairing a SinAddress with its lane, line and position.
 */
using FENTATIA.Common;

namespace FENTATIA.Remote.Tasks.CP3SetAddress
{
    public class CP3Module
    {
        public SinAddress Sin { get; set; }
        public int Lane { get; set; }
        public int Line { get; set; }
        public int Position { get; set; }
    }
}
