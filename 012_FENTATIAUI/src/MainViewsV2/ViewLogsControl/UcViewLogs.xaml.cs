/*
 * Code-behind for the logs view; after loading the XAML it sets localized text on the filter
 * expander and the clear button.
 */
using FENTATIA.Localization;
using System.Windows.Controls;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainViewsV2.ViewLogsControl
{
    public partial class UcViewLogs : UserControl
    {
        public UcViewLogs()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates the named controls it assigns to.
        /// </summary>
        private void LocalizeComponent()
        {
            expFilterOptions.Header = Keys.Windows.Views.ModulesView.Panels.LogsPanel.FilterOptions.Title;
            btnClearLogs.Content = Keys.Windows.Views.ModulesView.Panels.LogsPanel.FilterOptions.ClearLogs;
        }
    }
}
