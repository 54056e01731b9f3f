/*
 * Code-behind that, after InitializeComponent builds the child controls, hands the ucCompile and
 * ucDownload view models to the view model in its DataContext.
 */
namespace FENTATIA.UI.Controls.CompileDownload
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UcCompileDownload.xaml
    /// </summary>
    public partial class UcCompileDownload
    {
        public UcCompileDownload()
        {
            InitializeComponent();

            ViewModel.SetViewModels(ucCompile.ViewModel, ucDownload.ViewModel);
        }

        public UcCompileDownloadViewModel ViewModel => DataContext as UcCompileDownloadViewModel;
    }
}
