using System.Collections.Generic;
using FENTATIA.Model.Management.Dupline.Groups.Providers;

namespace FENTATIA.Model.Management.Dupline.Groups
{
    /// <summary>
    /// The Dupline signal groups of the installation. The groupable elements (from the default
    /// provider) are allocated the first time the groups are read, high priority first: the
    /// elements of one consumer (function, secondary id and network) with the Standard strategy
    /// share a group, an element with the Single strategy gets a group of its own. Groups are
    /// numbered from 1 in allocation order; Reset drops them, so the next read allocates again.
    /// </summary>
    public class GroupManager
    {
        private readonly IGroupableProvider _provider = new DefaultGroupableProvider();
        private List<ManagedGroup> _groups;

        private GroupManager()
        {
        }

        public static GroupManager Instance { get; } = new GroupManager();

        public IList<ManagedGroup> ManagedGroups => _groups ?? (_groups = Allocate());

        public void Reset()
        {
            _groups = null;
        }

        private List<ManagedGroup> Allocate()
        {
            _provider.BuildGroupableElements();
            var groups = new List<ManagedGroup>();
            var byConsumer = new Dictionary<string, ManagedGroup>();
            foreach (var element in _provider.GroupableElements)
            {
                ManagedGroup group = null;
                var consumerKey = $"{element.Network}|{element.ConsumerId}|{element.ConsumerSecondaryId}";
                if (element.Strategy == GroupableElement.AssignmentStrategy.Standard)
                {
                    byConsumer.TryGetValue(consumerKey, out group);
                }
                if (group == null)
                {
                    group = new ManagedGroup(groups.Count + 1);
                    groups.Add(group);
                    if (element.Strategy == GroupableElement.AssignmentStrategy.Standard)
                    {
                        byConsumer[consumerKey] = group;
                    }
                }
                group.GroupedItems.Add(element);
            }
            return groups;
        }
    }

    /// <summary>
    /// One allocated group: its value and the elements in it.
    /// </summary>
    public class ManagedGroup
    {
        public ManagedGroup(int groupValue)
        {
            GroupValue = groupValue;
        }

        public int GroupValue { get; }

        public IList<GroupableElement> GroupedItems { get; } = new List<GroupableElement>();
    }
}
