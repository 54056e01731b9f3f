/*
 * WPF user control for the SHSU display editor; GetViewModel hands out its DataContext so that
 * other panels, such as UcSHSUdispViewModel.OnCopyFrom, can read its values.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHSU;

public partial class UcSHSUdisp : UserControl, IGlobalEditorPanel
{

    #region Properties
    public event EventHandler<StateChangedEventArgs> StateChanged;

    /// <summary>
    /// Null when DataContext is unset or not a UcSHSUdispViewModel, and GetViewModel then returns
    /// null.
    /// </summary>
    private UcSHSUdispViewModel ViewModel => DataContext as UcSHSUdispViewModel;
    #endregion

    #region Constructor
    public UcSHSUdisp()
    {
        InitializeComponent();
    }
    #endregion

    #region Methods

    public GlobalPanelBaseViewModel GetViewModel()
    {
        return ViewModel;
    }
    #endregion
}
