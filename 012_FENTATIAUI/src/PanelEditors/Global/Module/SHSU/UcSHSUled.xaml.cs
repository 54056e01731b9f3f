/*
 * WPF user control for the UcSHSUledViewModel editor; GetViewModel exposes its DataContext to the
 * panel framework.
 */
using System;
using System.Windows.Controls;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHSU;

public partial class UcSHSUled : UserControl, IGlobalEditorPanel
{

    #region Properties

    public event EventHandler<StateChangedEventArgs> StateChanged;

    /// <summary>
    /// Null when DataContext is unset or of another type; GetViewModel passes that null on.
    /// </summary>
    private UcSHSUledViewModel ViewModel => DataContext as UcSHSUledViewModel;
    #endregion

    #region Constructor
    public UcSHSUled()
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
