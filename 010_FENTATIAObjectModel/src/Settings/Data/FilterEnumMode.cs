/*
 * Not a flags type: one mode at a time, from Highlight at 0 to Recursive at 4.
 */
namespace FENTATIA.ObjectModel.Settings.Data;

public enum FilterEnumMode
{
    Highlight,
    Nodes,
    ParentBranch,
    EntireBranch,
    Recursive
}
