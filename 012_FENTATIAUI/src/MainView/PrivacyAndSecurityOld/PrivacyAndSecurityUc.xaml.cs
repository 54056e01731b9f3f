using System.Windows.Input;


namespace FENTATIA.UI.MainView.PrivacyAndSecurityOld;

/// <summary>
/// Represents a UserControl for Privacy and Security settings in the main view.
/// </summary>
public partial class PrivacyAndSecurityUc
{
    /// <summary>
    /// Gets the <see cref="PrivacyAndSecurityViewModel"/> for this <see cref="PrivacyAndSecurityUc"/>.
    /// </summary>
    public PrivacyAndSecurityViewModel ViewModel => DataContext as PrivacyAndSecurityViewModel;

    /// <summary>
    /// Represents a user control for managing privacy and security settings in the application.
    /// </summary>
    public PrivacyAndSecurityUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Handles the left mouse button down event for the layout group.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The mouse button event arguments.</param>
    private void LayoutGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Toggles the Privacy group from its header. Throws if DataContext is not this namespace's
        // view model.
        ViewModel.PrivacyIsCollapsed = !ViewModel.PrivacyIsCollapsed;
    }
}
