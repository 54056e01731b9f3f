/*
 * Plain record of one project's Mac, Ip, CompileTime and two version strings, filled from the
 * constructor arguments in that order. The setters stay public, so any value can be replaced
 * later.
 */
namespace FENTATIA.Model.WorkSpace.Serialization
{
    public class ProjectJson
    {
        public ProjectJson(string mac, string ip, long cTime, string compileVersion, string creationVersion)
        {
            Mac = mac;
            Ip = ip;
            CompileTime = cTime;
            CompileVersion = compileVersion;
            CreationVersion = creationVersion;
        }
        public string Mac { get; set; }
        public string Ip { get; set; }
        public long CompileTime { get; set; }
        public string CompileVersion { get; set; }
        public string CreationVersion { get; set; }
    }
}
