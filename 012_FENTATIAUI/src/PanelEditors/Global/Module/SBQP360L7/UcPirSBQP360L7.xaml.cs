/*
 * Code-behind for a WPF user control that hands out its DataContext, when it is a
 * UcPirSBQP360L7ViewModel, as the panel's global editor view model.
 */
using System;
using System.Windows.Controls;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.ObjectModel.OptionModels.Modules.SBQP360L7;

namespace FENTATIA.UI.PanelEditors.Global.Module.SBQP360L7;

/// <summary>
/// UcPirSBQP360L7.xaml 的交互逻辑
/// </summary>
public partial class UcPirSBQP360L7 : UserControl, IGlobalEditorPanel
{
    public UcPirSBQP360L7()
    {
        InitializeComponent();
    }

    public GlobalPanelBaseViewModel GetViewModel()=>ViewModel;

    /// <summary>
    /// Yields null when DataContext is unset or of another type, so GetViewModel can return null.
    /// </summary>
    private UcPirSBQP360L7ViewModel? ViewModel => DataContext as UcPirSBQP360L7ViewModel;

    public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs>? StateChanged;
}
