/*
 * Builds the module search command. Its payload is four bool flags, set at construction or
 * afterwards through the public setters.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SearchModules : ControllerBase
    {
        public bool SearchConnectedModules { get; set; }
        public bool SearchWirelessOrphans { get; set; }

        public bool ForceSubmasterRescan { get; set; }
        public bool ForceModulesRescan { get; set; }

        /// <summary>
        /// By default it searches connected modules and forces both rescans, without searching for
        /// wireless orphans.
        /// </summary>
        public Controller_SearchModules() : this(true, false, true, true)
        {
        }


        public Controller_SearchModules(bool searchConnectedModules, bool searchWirelessOrphans, bool forceSubmasterRescan, bool forceModulesRescan) :
            base(ConfiguratorCommands.Controller_SearchModules)
        {
            this.SearchConnectedModules = searchConnectedModules;
            this.SearchWirelessOrphans = searchWirelessOrphans;
            this.ForceSubmasterRescan = forceSubmasterRescan;
            this.ForceModulesRescan = forceModulesRescan;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // Write order differs from the constructor's parameter order: both rescan flags go
            // first, then the two search flags. Keep this order when adding fields.
            formatter.WriteObjectAs<bool>(this.ForceSubmasterRescan);
            formatter.WriteObjectAs<bool>(this.ForceModulesRescan);
            formatter.WriteObjectAs<bool>(this.SearchConnectedModules);
            formatter.WriteObjectAs<bool>(this.SearchWirelessOrphans);
        }
    }
}
