using NLog;
using System.Collections.Concurrent;
using System.Security;
using FENTATIA.Events.Scheduler;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces.StructuralElements.Signals;
using FENTATIA.Model.Messages.ConfigurationMessages;
using FENTATIA.Model.Messages.Device;
using FENTATIA.Model.Messages.InstallationMessages.Submaster;
using FENTATIA.Model.StdComponents.Module.Settings;
using FENTATIA.Model.StdComponents.Wed.Settings;

namespace FENTATIA.Model.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// Init parameters for the orphan discovery task. SkipUserMatchingActivity defaults to false.
    /// </summary>
    public class InitTaskParameter : BaseTaskParameters
    {
        public InitTaskParameter() : base()
        {
            SkipUserMatchingActivity = false;
        }

        public bool SkipUserMatchingActivity { get; set; }
    }
}
