/*
 * Code-behind for the profile grid control. A left-button press on the grid view recalculates
 * EnableDeleteProfile on the ProfileEditorViewModel taken from DataContext, turning it off for a
 * default row and on only when SingleProjectEnable holds.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.WorkSpace;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Windows.ProfileEditor
{
    public partial class ProfileUc : UserControl
    {
        #region ViewModel

        public ProfileEditorViewModel ViewModel
        {
            get { return DataContext as ProfileEditorViewModel; }
        }

        #endregion

        public ProfileUc()
        {
            InitializeComponent();
        }

        #region Grid event handles

        /// <summary>
        /// Runs in the tunnelling preview phase, before the grid handles the click, so
        /// CurrentProfile may still be the previously selected row.
        /// </summary>
        private void TableView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ViewModel.CurrentProfile != null && ViewModel.CurrentProfile.IsDefault)
            {
                ViewModel.EnableDeleteProfile = false;
                return;
            }

            if (ViewModel.SingleProjectEnable)
            {
                ViewModel.EnableDeleteProfile = true;
            }
        }

        #endregion
    }
}
