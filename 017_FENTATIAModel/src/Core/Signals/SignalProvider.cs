/*
 * Keeps an element's signals and nested groups in key-sorted dictionaries and flattens the group
 * tree on demand. Subclasses rebuild their contents through an overridable hook, and disposal
 * disposes each signal.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Groups;

namespace FENTATIA.Model.Core.Signals;

public abstract class SignalProvider : Element, ISignalProvider
{
    internal SignalProvider(int? restoredId, bool? temp) : base(restoredId, temp)
    {
        SignalList = new SortedDictionary<string, ISignal>();
        GroupList = new SortedDictionary<string, IGroup>();
    }

    public SortedDictionary<string, ISignal> SignalList { get; set; }

    public SortedDictionary<string, IGroup> GroupList { get; set; }
    public IEnumerable<IGroup> GroupListFull
    {
        get
        {
            var fullList = new List<IGroup>();
            // Each read builds a fresh list depth-first. A parent comes before its children, and
            // top-level groups follow key order. For example, A with child A1, then B, gives A,
            // A1, B.
            GetGroupRecursive(GroupList.Values.ToList(), fullList);
            return fullList;
        }
    }

    private void GetGroupRecursive(IList<IGroup> groupList, IList<IGroup> fullList)
    {
        foreach (var group in groupList)
        {
            fullList.Add(group);
            GetGroupRecursive(group.GroupList.Values.ToList(), fullList);
        }
    }

    public void ReBuildGroupAndSignals(bool? temp)
    {
        // The base hook is empty, so a rebuild changes something only in subclasses that override
        // it.
        OnInitGroupAndSignals(temp);
    }

    protected virtual void OnInitGroupAndSignals(bool? temp)
    {

    }
    
    protected override void OnDispose()
    {
        foreach (var signal in SignalList)
        {
            ((Element)signal.Value).Dispose();
        }
        // Signals are disposed before the list is cleared. Groups stay in GroupList.
        SignalList.Clear();
    }
}
