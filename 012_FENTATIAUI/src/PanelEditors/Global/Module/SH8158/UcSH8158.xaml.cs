/*
 * Code-behind for a WPF user control that hands out its DataContext, cast to UcSH8158ViewModel or
 * null if it is another type, as its global editor view model.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.SH8158;

public partial class UcSH8158 : UserControl, IGlobalEditorPanel
{
    public UcSH8158()
    {
        InitializeComponent();
    }

    public GlobalPanelBaseViewModel GetViewModel()=>ViewModel;

    private UcSH8158ViewModel? ViewModel => DataContext as UcSH8158ViewModel;

    public event EventHandler<StateChangedEventArgs>? StateChanged;
}
