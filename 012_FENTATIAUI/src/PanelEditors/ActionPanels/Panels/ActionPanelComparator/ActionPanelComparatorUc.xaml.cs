/*
 * WPF user control implementing IActionPanel; its Vm property hands out the DataContext as an
 * ActionBaseViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelComparator
{
    /// <summary>
    /// Logica di interazione per ActionPanelComparatorUc.xaml
    /// </summary>
    public partial class ActionPanelComparatorUc : UserControl, IActionPanel
    {
        public ActionPanelComparatorUc()
        {
            InitializeComponent();
        }

        #region properties

        public ActionBaseViewModel Vm
        {
            // The as cast gives null when the DataContext is missing or of another type, instead
            // of throwing.
            get { return this.DataContext as ActionBaseViewModel; }
        }

        #endregion

    }
}
