/*
 * Passes a LabelUnitEditorContent from the StateContent dependency property into the
 * LabelUnitEditorViewModel set as grdMain's DataContext. It also copies the content back out when
 * the view model raises StateContent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor;

public partial class LabelUnitEditorUc : UserControl
{
    public static readonly DependencyProperty StateContentProperty =
        DependencyProperty.Register(nameof(StateContent), typeof(LabelUnitEditorContent), typeof(LabelUnitEditorUc), new PropertyMetadata(null, OnStateContentChanged));

    public LabelUnitEditorUc()
    {
        InitializeComponent();
        ViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    protected LabelUnitEditorViewModel ViewModel => grdMain.DataContext as LabelUnitEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ViewModel.StateContent))
        {
            StateContent = ViewModel.StateContent;
        }
    }

    public LabelUnitEditorContent StateContent
    {
        get => (LabelUnitEditorContent)GetValue(StateContentProperty);
        set => SetValue(StateContentProperty, value);
    }

    /// <summary>
    /// The view model ignores null and the reference it already holds, so clearing this property
    /// leaves the editor on its previous content.
    /// </summary>
    private static void OnStateContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        (d as LabelUnitEditorUc).ViewModel.StateContent = (LabelUnitEditorContent)e.NewValue;
    }
}
