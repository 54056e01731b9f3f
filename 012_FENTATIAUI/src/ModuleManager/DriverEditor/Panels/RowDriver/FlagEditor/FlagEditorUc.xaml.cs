/*
 * Code-behind for the flag editor control. It keeps its StateContent dependency property in step
 * with the StateContent of the FlagEditorViewModel that is the DataContext of grdMain, in both
 * directions. A binding that sets the dependency property pushes the value into the view model
 * through OnStateContentChanged. A change made inside the view model is copied back through its
 * PropertyChanged event.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;

public partial class FlagEditorUc : UserControl
{
    #region Dependency property

    public static readonly DependencyProperty StateContentProperty =
        DependencyProperty.Register("StateContent", typeof(FlagEditorContent), typeof(FlagEditorUc),
            new PropertyMetadata(null, OnStateContentChanged));

    #endregion

    public FlagEditorUc()
    {
        InitializeComponent();
        // This subscription needs grdMain's DataContext to already hold the view model once
        // InitializeComponent has run.
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected FlagEditorViewModel ViewModel => grdMain.DataContext as FlagEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "StateContent")
        {
            StateContent = ViewModel.StateContent;
        }
    }

    public FlagEditorContent StateContent
    {
        get => (FlagEditorContent)GetValue(StateContentProperty);
        set => SetValue(StateContentProperty, value);
    }

    /// <summary>
    /// The round trip ends because the view model ignores the same reference, and WPF raises no
    /// change callback when SetValue stores an equal value.
    /// </summary>
    private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
        (d as FlagEditorUc).ViewModel.StateContent = (FlagEditorContent)e.NewValue;
}
