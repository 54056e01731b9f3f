/*
 * Code-behind for a grid page whose toolbar items switch the view model's search panel on and off
 * and check or uncheck rows in bulk. Each handler reads the view model from DataContext at click
 * time, so it acts on whichever view model is bound at that moment.
 */
using System.Linq;
using System.Windows.Controls;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    /// <summary>
    /// Logica di interazione per LinkPageBase.xaml
    /// </summary>
    public partial class LinkPageBaseUc : UserControl
    {
        /// <summary>
        /// Evaluated on every access, and null when DataContext is not a LinkPageViewModelBase.
        /// </summary>
        private LinkPageViewModelBase ViewModel => DataContext as LinkPageViewModelBase;

        public LinkPageBaseUc()
        {
            InitializeComponent();
        }

        private void OnFilterClick(object sender, ItemClickEventArgs e)
        {
            ToggleSearchPanel();
        }

        private void OnSearchPanelClick(object sender, ItemClickEventArgs e)
        {
            ToggleSearchPanel();
        }

        private void ToggleSearchPanel()
        {
            // Only Always turns the panel off. Every other mode, including the initial one, turns
            // it on.
            ViewModel.SearchPanelMode = ViewModel.SearchPanelMode == ShowSearchPanelMode.Always
                ? ShowSearchPanelMode.Never
                : ShowSearchPanelMode.Always;
        }

        private void OnSelectAllClick(object sender, ItemClickEventArgs e)
        {
            // The loop runs over a copy of RowsList taken before any row is changed.
            foreach (LinkPageViewModelRowBase row in ViewModel.RowsList.ToList())
            {
                // A row without an available signal keeps its Checked state.
                if (!row.IsSignalAvailable())
                {
                    continue;
                }
                row.Checked = true;
            }
        }

        private void OnDeselectAllClick(object sender, ItemClickEventArgs e)
        {
            // The current and selected linked items are cleared before any rows are unchecked.
            ViewModel.LinkedCurrent = null;
            ViewModel.LinkedSelected = null;

            foreach (LinkPageViewModelRowBase row in ViewModel.RowsList.ToList())
            {
                if (!row.IsSignalAvailable())
                {
                    continue;
                }
                row.Checked = false;
            }
        }
    }
}
