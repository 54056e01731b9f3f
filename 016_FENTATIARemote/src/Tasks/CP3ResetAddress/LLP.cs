/*
 * A lane, line and position stored as bytes, so each value is limited to the range 0 to 255.
 */
namespace FENTATIA.Remote.Tasks.CP3ResetAddress
{
    public class LLP
    {
        public LLP(byte lane, byte line, byte position)
        {
            Lane = lane;
            Line = line;
            Position = position;
        }

        public byte Lane { get; set; }
        public byte Line { get; set; }
        public byte Position { get; set; }
    }
}
