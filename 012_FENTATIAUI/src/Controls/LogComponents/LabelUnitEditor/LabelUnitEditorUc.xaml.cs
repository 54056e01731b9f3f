/*
 * Hosts the label-unit editor and mirrors its StateContent dependency property to the view model's
 * StateContent and back. Setting the dependency property hands a LabelUnitEditorContent to the
 * view model, which loads it. The view model's PropertyChanged copies its own value back.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitEditor;

public partial class LabelUnitEditorUc : UserControl
{
    public LabelUnitEditorUc()
    {
        InitializeComponent();
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected LabelUnitEditorViewModel ViewModel => this.grdMain.DataContext as LabelUnitEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "StateContent")
        {
            StateContent = ViewModel.StateContent;
        }
    }

    public LabelUnitEditorContent StateContent
    {
        get { return (LabelUnitEditorContent)GetValue(StateContentProperty); }
        set { SetValue(StateContentProperty, value); }
    }
    public static readonly DependencyProperty StateContentProperty =
        DependencyProperty.Register(nameof(StateContent), typeof(LabelUnitEditorContent), typeof(LabelUnitEditorUc), new PropertyMetadata(null, OnStateContentChanged));
    /// <summary>
    /// A null value reaches the view model but is ignored there, so clearing this property keeps
    /// the previous content loaded.
    /// </summary>
    private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => (d as LabelUnitEditorUc).ViewModel.StateContent = (LabelUnitEditorContent)e.NewValue;
}
