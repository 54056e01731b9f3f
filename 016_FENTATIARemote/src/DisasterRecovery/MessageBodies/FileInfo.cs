/*
 * Plain data holder with one string and two integer properties.
 */
namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class FileInfo
    {
        public string F { get; set; }

        public int S { get; set; }

        public int D { get; set; }
    }
}
