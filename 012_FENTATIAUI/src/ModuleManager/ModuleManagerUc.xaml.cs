/*
 * Code-behind for a user control that lets a splitter drag resize the log panel, whose width is
 * held on the view model.
 */
namespace FENTATIA.UI.ModuleManager;

using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

public partial class ModuleManagerUc : UserControl
{
    public ModuleManagerUc()
    {
        InitializeComponent();
    }

    public ModuleManagerViewModel ViewModel =>
        DataContext as ModuleManagerViewModel;

    private void OnLogSplitterDragDelta(object sender, DragDeltaEventArgs e)
    {
        if (ViewModel != null)
        {
            // Subtracting HorizontalChange means dragging right narrows the panel. For example,
            // 400 minus 50 gives 350, and results are clamped to 250–1000.
            ViewModel.PanelLogWidth = Math.Clamp(
                ViewModel.PanelLogWidth - e.HorizontalChange,
                250,
                1000
            );
        }
    }
}
