/*
 * Holds one integer and one string value.
 */
namespace FENTATIA.Remote.Live.MessageBodies
{
    public class SignalInfo1
    {
        public int t { get; set; }
        public string v { get; set; }
    }
}
