/*
 * Prints the groups held by the GroupManager singleton as a tab-separated table ordered by
 * GroupValue. There is one row per grouped item, and the item's name is looked up in the current
 * installation by its ElementId.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Dupline.Groups;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetGroups : BaseShellCommand
    {
        public GetGroups(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "GetGroups(): stampa i gruppi come presenti nel group manager";
        }

        protected override void OnExecute()
        {
            var gMan = GroupManager.Instance;
            NotifyProgress("----------- Begin GroupsManagement -----------");
            // The count includes empty groups, which print no rows.
            NotifyProgress("Num of groups: {0}", gMan.ManagedGroups.Count);

            var gs = gMan.ManagedGroups.OrderBy(g => g.GroupValue).ToList();
            NotifyProgress("{0} \t {1} \t {2} \t {3} \t{4}", "Group", "ElementID", "Network", "Type", "Name");
            foreach (var g in gs)
            {
                foreach (var item in g.GroupedItems)
                {
                    var t = item.GetType();
                    NotifyProgress("{0} \t {1} \t {2} \t {3} \t{4}",
                        g.GroupValue, item.ElementId, item.Network, t.Name, CurrentInstallation[item.ElementId].Name);
                }
                // A blank line separates groups; empty groups get none, so they leave no trace in
                // the table.
                if (g.GroupedItems.Count > 0)
                {
                    NotifyProgress(string.Empty);
                }
            }
            NotifyProgress("----------- End GroupsManagement -----------");
        }
    }
}
