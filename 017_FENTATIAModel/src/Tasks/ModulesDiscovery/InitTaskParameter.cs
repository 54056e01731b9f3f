/*
 * Holds two boolean task options on top of the base task parameters; both start false until a
 * caller sets them.
 */
namespace FENTATIA.Model.Tasks.ModulesDiscovery
{
    public class InitTaskParameter : BaseTaskParameters
    {
        public InitTaskParameter() { SkipUserMatchingActivity = false; ForceSubmasterRescan = false; }

        public bool SkipUserMatchingActivity { get; set; }
        public bool ForceSubmasterRescan { get; set; }
    }
}
