/*
 * Single-member contract that lets callers ask the view model to reload.
 */
namespace FENTATIA.UI.MainView.PrivacyAndSecurity
{
    public interface IPrivacyAndSecurityViewModel
    {
        void Reload();
    }
}
