/*
 * One addressing rule holding a rule number, lane, line, position and a maximum position, all as
 * ints defaulting to zero.
 */
namespace FENTATIA.Remote.Tasks.CP3SetAddress
{
    public class AddressingRule
    {
        public AddressingRule()
        {
        }

        public int RuleNumber { get; set; }
        public int Lane { get; set; }
        public int Line { get; set; }
        public int Position { get; set; }
        public int MaxPosition { get; set; }
    }
}
