/*
 * Code-behind for the comparator user control; it only loads its XAML.
 */
namespace FENTATIA.UI.FunctionManagers.FxComparator
{
    public partial class ComparatorUc
    {
        public ComparatorUc()
        {
            InitializeComponent();
        }
    }
}
