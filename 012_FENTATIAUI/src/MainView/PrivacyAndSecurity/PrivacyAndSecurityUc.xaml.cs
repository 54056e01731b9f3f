namespace FENTATIA.UI.MainView.PrivacyAndSecurity;

/// <summary>
/// Represents the PrivacyAndSecurityUc user control.
/// </summary>
public partial class PrivacyAndSecurityUc
{
    /// <summary>
    /// Gets the PrivacyAndSecurityViewModel from the current DataContext.
    /// </summary>
    public PrivacyAndSecurityViewModel ViewModel => DataContext as PrivacyAndSecurityViewModel;

    /// <summary>
    /// Represents the user interface for managing privacy and security settings.
    /// </summary>
    public PrivacyAndSecurityUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Handles the left mouse button down event for the layout group.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The MouseButtonEventArgs that contains the event data.</param>
    private void LayoutGroup_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // Every group header uses this handler, so clicking any header toggles only the Backup
        // group. Throws if DataContext is not a PrivacyAndSecurityViewModel.
        ViewModel.BackupIsCollapsed = !ViewModel.BackupIsCollapsed;
    }
}
