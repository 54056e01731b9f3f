/*
 * Hosts the push-button option-flag picker and keeps its FlagSelected dependency property equal to
 * the view model's FlagSelected in both directions. A bound value is pushed into the view model,
 * and a view model change comes back through PropertyChanged. The loop stops because the view
 * model ignores equal values and WPF skips the callback when the value is unchanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Generic.WirelessOptionFlags;

public partial class UcWirelessPushButtonOptionFlags : UserControl
{
    public UcWirelessPushButtonOptionFlags()
    {
        InitializeComponent();
        // grdMain's DataContext must already be the view model set in markup, otherwise ViewModel
        // is null and this subscription throws.
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected UcWirelessPushButtonOptionFlagsViewModel ViewModel => this.grdMain.DataContext as UcWirelessPushButtonOptionFlagsViewModel;

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "FlagSelected")
        {
            FlagSelected = ViewModel.FlagSelected;
        }
    }

    public int FlagSelected
    {
        get { return (int)GetValue(FlagSelectedProperty); }
        set { SetValue(FlagSelectedProperty, value); }
    }
    public static readonly DependencyProperty FlagSelectedProperty =
        DependencyProperty.Register(nameof(FlagSelected), typeof(int), typeof(UcWirelessPushButtonOptionFlags), new PropertyMetadata(0, OnFlagSelectedPropertyChanged));
    private static void OnFlagSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => (d as UcWirelessPushButtonOptionFlags).ViewModel.FlagSelected = (int)e.NewValue;
}
