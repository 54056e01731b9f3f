/*
 * Holds one configuration of a driver, with its top-level groups, trends and super frames.
 * GroupListFull flattens the group tree, and GetCopy builds a copy for the same or another driver,
 * recursing into groups, trends and, on request, super frames, setting each copy's parent to the
 * new configuration. MakeShallowCopy keeps only the name.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverConfiguration : DriverTreeNode
    {
        public List<DriverGroup> GroupList;
        public List<DriverTrend> TrendList;
        public List<CalculationFrame> SuperFrameLst;
        public DriverConfiguration()
        {
            GroupList = new List<DriverGroup>();
            TrendList = new List<DriverTrend>();
            SuperFrameLst = new List<CalculationFrame>();
        }
        public long IdDriver { get; set; }
        public int IdDrvConfig { get; set; }
        public string Name { get; set; }
        public int GroupNumber { get; set; }


        /// <summary>
        /// Returns a new list on every read, in depth-first pre-order: each group is followed by
        /// all of its subgroups before its next sibling.
        /// </summary>
        public IEnumerable<DriverGroup> GroupListFull
        {
            get
            {
                List<DriverGroup> groupListFull = new List<DriverGroup>();
                GetGroupRecursive(GroupList, groupListFull);
                return groupListFull;
            }
        }

        private void GetGroupRecursive(IList<DriverGroup> drvGroupList, IList<DriverGroup> fullList)
        {
            foreach (DriverGroup gr in drvGroupList)
            {
                fullList.Add(gr);
                // Each group's SubGroupsList must be non-null, since foreach over null throws.
                GetGroupRecursive(gr.SubGroupsList, fullList);
            }
        }

        public DriverConfiguration GetCopy(DriverItem newParent=null, bool copyFrames = false)
        {
            DriverItem newRootParent;
            long newId;
            int newIdDrvConfig = 1;

            if (newParent != null)
            {
                newRootParent=newParent;
                newId = newParent.IdDriver;

                // The new index is one more than what GetMaxSiblingIndex returns for the target's
                // first configuration, or 1 when the target driver has none yet.
                if (newParent.ConfigurationList.Any())
                    newIdDrvConfig = 1 + GetMaxSiblingIndex(newParent.ConfigurationList[0]);
            }
            else
            {
                // Without a new parent, the copy stays under the same driver, whose Parent must be
                // a DriverItem for this cast.
                newRootParent=(DriverItem)Parent;
                newId = IdDriver;
                newIdDrvConfig = 1 + GetMaxSiblingIndex(this);
            }

            DriverConfiguration newConfig = new DriverConfiguration
            {
                Parent = newRootParent,
                IdDriver = newId,
                IdDrvConfig = newIdDrvConfig,
                Name = Name,
                GroupNumber = GroupNumber,
            };
            // When a source list is null, the copy keeps the empty list created by its
            // constructor.
            if (GroupList != null)
            {
                newConfig.GroupList = new List<DriverGroup>();
                foreach (DriverGroup drvGroup in GroupList)
                {
                    DriverGroup newGroup = drvGroup.GetCopy(newConfig, copyFrames);
                    newConfig.GroupList.Add(newGroup);
                }
            }

            if (TrendList != null)
            {
                newConfig.TrendList = new List<DriverTrend>();
                foreach (DriverTrend trendElement in TrendList)
                {
                    // The trend copy receives both the new and the source configuration, and its
                    // Parent is then set to the new configuration explicitly.
                    DriverTrend newTrend = trendElement.GetCopy(newConfig, this);
                    newTrend.Parent = newConfig;
                    newConfig.TrendList.Add(newTrend);
                }
            }

            // Without copyFrames the copy's super frame list stays empty; frame copies do not
            // carry their variables.
            if (copyFrames && SuperFrameLst != null)
            {
                newConfig.SuperFrameLst = new List<CalculationFrame>();
                foreach (CalculationFrame superFrame in SuperFrameLst)
                {
                    CalculationFrame newSuperFrame = superFrame.GetCopy();
                    newSuperFrame.Parent = newConfig;
                    newConfig.SuperFrameLst.Add(newSuperFrame);
                }
            }

            return newConfig;
        }

        public DriverConfiguration MakeShallowCopy()
        {
            // Only Name is copied; ids and group number keep their defaults and the three lists
            // are new and empty.
            return new DriverConfiguration
            {
                Name = Name,
            };
        }
    }
}
