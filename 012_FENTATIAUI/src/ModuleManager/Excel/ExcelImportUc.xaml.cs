/*
 * Code-behind for the Excel import control: it loads its XAML and exposes its DataContext as an
 * ExcelImportViewModel, or null otherwise.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Grid;


namespace FENTATIA.UI.ModuleManager.Excel;

public partial class ExcelImportUc : UserControl
{
    #region constructor
    
    public ExcelImportUc()
    {
        InitializeComponent();
    }

    #endregion

    #region properties

    public ExcelImportViewModel ViewModel =>
        DataContext as ExcelImportViewModel;

    #endregion
  
  
}
