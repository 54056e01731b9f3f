/*
 * Mirrors two integer settings between this control's dependency properties and the view model
 * that XAML sets as grdMain's DataContext. Property callbacks copy outside changes into the view
 * model, and the view model's PropertyChanged handler copies its changes back through SetValue.
 * WPF runs a callback only when the effective value changes, so writing back an equal value does
 * not start another round.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.DataTypeEditor;

public partial class DataTypeEditorUc : UserControl
{
    public static readonly DependencyProperty FunctionIntProperty =
        DependencyProperty.Register(nameof(FunctionInt), typeof(int), typeof(DataTypeEditorUc), new PropertyMetadata(0,
            (d, e) => (d as DataTypeEditorUc).ViewModel.FunctionInt = (int)e.NewValue));

    public static readonly DependencyProperty DataTypeIntProperty =
        DependencyProperty.Register(nameof(DataTypeInt), typeof(int), typeof(DataTypeEditorUc), new PropertyMetadata(0,
            (d, e) => (d as DataTypeEditorUc).ViewModel.DataTypeInt = (int)e.NewValue));

    public DataTypeEditorUc()
    {
        InitializeComponent();
        // Must come after InitializeComponent, because grdMain and its DataContext exist only once
        // the XAML has loaded. If the DataContext is of another type, ViewModel is null at this
        // point.
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected DataTypeEditorViewModel ViewModel => grdMain.DataContext as DataTypeEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ViewModel.FunctionInt):
                FunctionInt = ViewModel.FunctionInt;
                break;
            case nameof(ViewModel.DataTypeInt):
                DataTypeInt = ViewModel.DataTypeInt;
                break;
        }
    }

    public int FunctionInt
    {
        get => (int)GetValue(FunctionIntProperty);
        set => SetValue(FunctionIntProperty, value);
    }

    public int DataTypeInt
    {
        get => (int)GetValue(DataTypeIntProperty);
        set => SetValue(DataTypeIntProperty, value);
    }
}
