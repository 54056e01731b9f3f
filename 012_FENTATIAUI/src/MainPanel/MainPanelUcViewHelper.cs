/*
 * Three non-generic IComparer classes that sort rows in ascending order of an integer ordinal. The
 * first two read ItemRow objects and compare ProjectTreeOrder or ModuleNetworkOrder. The third
 * reads ProjectItem objects and compares ModuleNetworkOrder.
 */
using System.Collections;
using FENTATIA.UI.ModuleManager.ProjectItems;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// RowProjectTreeOrderOrdinalSorter
    /// </summary>
    public class RowProjectTreeOrderOrdinalSorter : IComparer
    {

        public int Compare(object x, object y)
        {
            // Both arguments must be ItemRow instances, because the as casts give null for any
            // other type.
            ItemRow row1 = x as ItemRow;
            ItemRow row2 = y as ItemRow;
            // Gives ascending order: a row with order 2 sorts before one with order 5, since
            // 2.CompareTo(5) is negative, and equal orders return 0.
            return row1.ProjectTreeOrder.CompareTo(row2.ProjectTreeOrder);
        }
    }

    /// <summary>
    /// RowModuleNetworkOrderOrdinalSorter
    /// </summary>
    public class RowModuleNetworkOrderOrdinalSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            ItemRow row1 = x as ItemRow;
            ItemRow row2 = y as ItemRow;
            return row1.ModuleNetworkOrder.CompareTo(row2.ModuleNetworkOrder);
        }
    }
    
    /// <summary>
    /// ProjectItemsViewModelOrderOrdinalSorter
    /// </summary>
    public class ProjectItemsViewModelOrderOrdinalSorter : IComparer
    {

        public int Compare(object x, object y)
        {
            ProjectItem row1 = x as ProjectItem;
            ProjectItem row2 = y as ProjectItem;
            return row1.ModuleNetworkOrder.CompareTo(row2.ModuleNetworkOrder);
        }
    }
    
}
