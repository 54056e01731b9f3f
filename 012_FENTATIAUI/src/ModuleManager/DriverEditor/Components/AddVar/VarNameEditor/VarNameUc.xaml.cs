/*
 * Hosts the variable name list and keeps its StateContent dependency property and the view model's
 * StateContent in step in both directions. The view model comes from grdMain's DataContext, so it
 * is reachable only after InitializeComponent. The group check box handlers check or uncheck every
 * unused row in CurrentVarName's group.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;

/// <summary>
/// Interaction logic for VarNameUc.
/// </summary>
public partial class VarNameUc : UserControl
{
    protected VarNameViewModel ViewModel => grdMain.DataContext as VarNameViewModel;

    public static readonly DependencyProperty StateContentProperty =
        DependencyProperty.Register("StateContent", typeof(VarNameContent), typeof(VarNameUc),
            new PropertyMetadata(null, OnStateContentChanged));

    public VarNameContent StateContent
    {
        get { return (VarNameContent)GetValue(StateContentProperty); }
        set { SetValue(StateContentProperty, value); }
    }

    public VarNameUc()
    {
        InitializeComponent();
        // Subscribing here lets a StateContent set by the view model flow back to the bound
        // dependency property.
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var view = d as VarNameUc;
        // The view model setter ignores null and unchanged values, which stops these two handlers
        // from bouncing the same value back and forth.
        view.ViewModel.StateContent = (VarNameContent)e.NewValue;
    }

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(VarNameViewModel.StateContent))
            this.StateContent = ViewModel.StateContent;
    }

    private void CheckEdit_Checked(object sender, RoutedEventArgs e)
    {
        foreach (var item in ViewModel.VarNameList)
        {
            if ((item.Group != ViewModel.CurrentVarName.Group) || (item.IsAlreadyUsed)) continue;
            item.Checked = true;
        }
    }

    private void CheckEdit_Unchecked(object sender, RoutedEventArgs e)
    {
        foreach (var item in ViewModel.VarNameList)
        {
            if ((item.Group != ViewModel.CurrentVarName.Group) || (item.IsAlreadyUsed)) continue;
            item.Checked = false;
        }
    }
}
