/*
 * Debug window that exposes the installation singleton and lets the user export its grid to a CSV
 * file of their choosing.
 */
using System.Windows;
using DevExpress.XtraPrinting;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Windows.InstallationDebugWindow
{
    /// <summary>
    /// Logique d'interaction pour InstallationDebugWindow.xaml
    /// </summary>
    public partial class InstallationDebugWindow
    {
        internal Model.Installation.Installation Installation => Model.Installation.Installation.GetInstance();

        public InstallationDebugWindow()
        {
            
            this.InitializeComponent();

           
        }

       
       

        private void btCreateFile_Click(object sender, RoutedEventArgs e)
        {
            
            var dlg = new Microsoft.Win32.SaveFileDialog {Filter = "CSV (*.csv)|*.csv", DefaultExt = "csv"};
            var dr = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, and only true, meaning the user confirmed a file
            // name, leads to the export.
            if (dr == true)
            {
                // Save document 
                var view = this.gridInstallationDebug.View;
                var filename = dlg.FileName;

               // TextExportMode.Text writes cells as their displayed text rather than raw values;
               // a null view skips the export.
               view?.ExportToCsv(filename,new CsvExportOptions(){TextExportMode = TextExportMode.Text});
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
