/*
 * Code-behind for the report panel, whose DataContext is expected to be a ReportManagerViewModel.
 * Its four button mouse-enter handlers each write a pack URI image path into the view model's
 * PathPreviewImg. The view model raises a change notification for that property, so the bound
 * preview image shows the report matching the hovered button.
 */
#nullable disable
using DevExpress.Xpf.Grid.TreeList;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.UI.Controls;
using System.IO.Ports;

namespace FENTATIA.UI.ReportManager
{
    public partial class ReportManagerUc : UserControl
    {
        public ReportManagerUc()
        {
            InitializeComponent();
        }

        public ReportManagerViewModel GetViewModel()
        {
            return ViewModel;
        }

        /// <summary>
        /// Uses an `as` cast, so this is null when the DataContext is unset or of another type, and
        /// the handlers below would then throw.
        /// </summary>
        private ReportManagerViewModel ViewModel
        {
            get { return DataContext as ReportManagerViewModel; }
        }

        /// <summary>
        /// The same image is set in the view model's constructor, so hovering here restores the
        /// initial preview.
        /// </summary>
        private void btnGeneratePlant_MouseEnter(object sender, MouseEventArgs e)
        {
            ViewModel.PathPreviewImg = "pack://application:,,,/UWP.UI;component/ReportManager/Images/ReportPlant.jpg";
        }

        private void btnGenerateBom_MouseEnter(object sender, MouseEventArgs e)
        {
            ViewModel.PathPreviewImg = "pack://application:,,,/UWP.UI;component/ReportManager/Images/ReportBillOfMaterials.jpg";
        }

        private void btnGenerateData_MouseEnter(object sender, MouseEventArgs e)
        {
            ViewModel.PathPreviewImg = "pack://application:,,,/UWP.UI;component/ReportManager/Images/ReportDataLogging.jpg";
        }

        private void btnGenerateWebApi_MouseEnter(object sender, MouseEventArgs e)
        {
            ViewModel.PathPreviewImg = "pack://application:,,,/UWP.UI;component/ReportManager/Images/ReportWebAPI.jpg";
        }
    }
}
