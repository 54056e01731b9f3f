/*
 * Init parameters that add a SkipUserMatchingActivity flag, false by default like the base
 * IsUserSkipped.
 */
using NLog;
using System.Collections.Concurrent;
using System.Security;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    public class InitTaskParameter : BaseTaskParameters
    {
        public InitTaskParameter() : base()
        {
            SkipUserMatchingActivity = false;
        }

        public bool SkipUserMatchingActivity { get; set; }
    }
}
