using System;
using System.Collections;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.UI.LiveDataControls;

namespace FENTATIA.UI.MainViewsV2.ViewModules
{
  /// <summary>
  /// Interaction logic for UcModule.xaml
  /// </summary>
  public partial class UcModule : LiveDataViewBase
  {
    #region MEMBERS

    #endregion


    #region CONSTRUCTORS

    /// <summary>
    /// Constructor par default
    /// </summary>
    public UcModule()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Acces au viewmodel de la vue.
    /// </summary>
    public UcModuleViewModel ViewModel { get { return gridModuleSubnetPanels.DataContext as UcModuleViewModel; } }

    #endregion

    #region EVENT HANDLERS

    /// <summary>
    /// Le systeme trie par Level 1, 2, 3, 4 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridCtrlSignal_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
    {
      // Although wired to CustomColumnGroup, this compares SMId as integers so "10" follows "9"
      // instead of "1".
      if (e.Column.FieldName == "SMId")
      {
        int num1 = Convert.ToInt32(e.Value1); //"1" "1"
        int num2 = Convert.ToInt32(e.Value2); //"10" "100"
        var result = Comparer.Default.Compare(num1, num2);

        e.Result = result;
        e.Handled = true;
      }
    }

    /// <summary>
    /// Le systeme trie par Ordinal en se basant sur l'integer sans le point 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridCtrlModuleSubnet_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
      if (e.Column.FieldName != "Ordinal")
      {
        return;
      }
      // A null on either side is left to the grid's default ordering.
      if (e.Value1 == null || e.Value2 == null)
      {
        return;
      }
      try
      {
        // Removing the dot turns an ordinal like "1.10" into 110 and "1.9" into 19, so the numeric
        // order follows the digits, not the parts: "1.10" sorts after "2.1" (21).
        var num1 = Convert.ToInt32(e.Value1.ToString().Replace(".", ""));
        var num2 = Convert.ToInt32(e.Value2.ToString().Replace(".", ""));
        var result = num1.CompareTo(num2);
        e.Result = result;
        e.Handled = true;
      }
      catch (Exception)
      {
        return;
      }
    }

    #endregion
  }
}
