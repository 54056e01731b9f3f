/*
 * Hosts a TCP port editor whose TcpPort and PortDefault dependency properties stay in sync with
 * the TcpPortViewModel found in the DataContext of grdMain. Changes on the control reach the view
 * model through the change callbacks, and view-model notifications come back through
 * OnViewModelPropertyChanged; the loop ends once a dependency property is set to the value it
 * already holds.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Generic.TcpPort;

/// <summary>
///     UserControl for editing a TCP port. The TcpPort and PortDefault
///     dependency properties are kept in sync with the viewmodel.
/// </summary>
public partial class TcpPortUc : UserControl
{
    public static readonly DependencyProperty TcpPortProperty = DependencyProperty.Register(nameof(TcpPort),
        typeof(int), typeof(TcpPortUc), new PropertyMetadata(0, OnTcpPortPropertyChanged));
    public static readonly DependencyProperty PortDefaultProperty =
        DependencyProperty.Register(nameof(PortDefault), typeof(int), typeof(TcpPortUc),
            new PropertyMetadata(0, OnPortDefaultPropertyChanged));

    public TcpPortUc()
    {
         InitializeComponent();
        GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected TcpPortViewModel GridViewModel => grdMain.DataContext as TcpPortViewModel;

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(TcpPortViewModel.TcpPort):
                TcpPort = GridViewModel.TcpPort;
                break;
            case nameof(TcpPortViewModel.PortDefault):
                PortDefault = GridViewModel.PortDefault;
                break;
        }
    }

    public int TcpPort
    {
        get => (int)GetValue(TcpPortProperty);
        set => SetValue(TcpPortProperty, value);
    }

    private static void OnTcpPortPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TcpPortUc uc) return;
        // The view model may replace an out-of-range value with its default, which then comes back
        // here as a new TcpPort.
        uc.GridViewModel.TcpPort = (int)e.NewValue;
    }

    public int PortDefault
    {
        get => (int)GetValue(PortDefaultProperty);
        set => SetValue(PortDefaultProperty, value);
    }

    private static void OnPortDefaultPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TcpPortUc uc) return;
        uc.GridViewModel.PortDefault = (int)e.NewValue;
    }
}
