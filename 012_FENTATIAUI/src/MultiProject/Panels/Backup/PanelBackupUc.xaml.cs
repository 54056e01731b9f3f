/*
 * Code-behind for a user control whose two mouse-down handlers flip collapse flags on the view
 * model that is set as its DataContext.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Backup;

/// <summary>
/// Logica di interazione per PanelBackupUc.xaml
/// </summary>
public partial class PanelBackupUc : UserControl
{
    /// <summary>
    /// Cast with as, so it yields null when the DataContext holds another type.
    /// </summary>
    public PanelBackupViewModel ViewModel => DataContext as PanelBackupViewModel;

    public PanelBackupUc()
    {
        InitializeComponent();
    }

    private void Backup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        ViewModel.BackupIsCollapsed = !ViewModel.BackupIsCollapsed;
    }

    private void Backup2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        ViewModel.Backup2IsCollapsed = !ViewModel.Backup2IsCollapsed;
    }
}
