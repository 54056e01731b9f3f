/*
 * Keeps FunctionInt and VarName in step between this control's dependency properties and the
 * FunctionEditorViewModel set as grdMain's DataContext. Property callbacks carry changes one way
 * and the view model's PropertyChanged carries them the other. Setting VarName from outside
 * reloads the view model's function list and can move FunctionInt, and that new value then flows
 * back out through the handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.FunctionEditor;

public partial class FunctionEditorUc : UserControl
{
    public static readonly DependencyProperty FunctionIntProperty =
        DependencyProperty.Register(nameof(FunctionInt), typeof(int), typeof(FunctionEditorUc), new PropertyMetadata(0,
            (d, e) => (d as FunctionEditorUc).ViewModel.FunctionInt = (int)e.NewValue));

    /// <summary>
    /// VarName defaults to null here while the view model starts with an empty string, so the first
    /// callback runs as soon as a binding supplies any other value.
    /// </summary>
    public static readonly DependencyProperty VarNameProperty =
        DependencyProperty.Register(nameof(VarName), typeof(string), typeof(FunctionEditorUc), new PropertyMetadata(null,
            (d, e) => (d as FunctionEditorUc).ViewModel.VarName = (string)e.NewValue));

    public FunctionEditorUc()
    {
        InitializeComponent();
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected FunctionEditorViewModel ViewModel => grdMain.DataContext as FunctionEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ViewModel.FunctionInt):
                FunctionInt = ViewModel.FunctionInt;
                break;
            case nameof(ViewModel.VarName):
                VarName = ViewModel.VarName;
                break;
        }
    }

    public int FunctionInt
    {
        get => (int)GetValue(FunctionIntProperty);
        set => SetValue(FunctionIntProperty, value);
    }

    public string VarName
    {
        get => (string)GetValue(VarNameProperty);
        set => SetValue(VarNameProperty, value);
    }
}
