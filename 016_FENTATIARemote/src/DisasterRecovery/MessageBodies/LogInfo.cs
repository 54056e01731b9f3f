/*
 * Holds nine string properties with no logic or validation. A new instance has all of them null,
 * and instances are the entries of the backup log lists.
 */
namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class LogInfo
    {
        public string S { get; set; }
        public string F { get; set; }
        public string O { get; set; }
        public string N { get; set; }
        public string Z { get; set; }
        public string P { get; set; }
        public string T { get; set; }
        public string E { get; set; }
        public string R { get; set; }

        public LogInfo()
        {
        }
    }
}
