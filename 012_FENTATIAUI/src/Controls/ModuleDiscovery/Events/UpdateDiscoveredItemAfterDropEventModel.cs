using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;

namespace FENTATIA.UI.Controls.ModuleDiscovery.Events
{
    /// <summary>
    /// Published by the module match when a module is added from a dropped discovered row (the row is
    /// given) or an installed module is moved or edited (no row): the discovery list shows the change.
    /// </summary>
    public class UpdateDiscoveredItemAfterDropEventModel : ManagerEventModel
    {
        public static string Name = "UI.Controls.ModuleDiscovery.Events.UpdateDiscoveredItemAfterDropEventModel";

        public UpdateDiscoveredItemAfterDropEventModel(IModule module, DiscoveredItemViewModel discoveredItem)
            : base(Name)
        {
            Module = module;
            DiscoveredItem = discoveredItem;
        }

        public IModule Module { get; set; }

        public DiscoveredItemViewModel DiscoveredItem { get; set; }
    }
}
