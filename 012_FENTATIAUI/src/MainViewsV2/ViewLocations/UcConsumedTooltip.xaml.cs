/*
 * Code-behind for a tooltip user control that only loads its XAML content.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    public partial class UcConsumedTooltip : UserControl
    {
        public UcConsumedTooltip()
        {
            InitializeComponent();
        }
    }
}
