/*
 * Hosts a panel whose view model is expected to be UcSHGtemdisViewModel; GetViewModel returns null
 * when the DataContext is of any other type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHG;

public partial class UcSHGtemdis : UserControl, IGlobalEditorPanel
{
  public UcSHGtemdis() => InitializeComponent();

  private UcSHGtemdisViewModel ViewModel => DataContext as UcSHGtemdisViewModel;

  public GlobalPanelBaseViewModel GetViewModel() => ViewModel;
  public event EventHandler<StateChangedEventArgs> StateChanged;
}
