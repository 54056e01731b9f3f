/*
 * Opens the configurations manager modally; once it closes, tells the view model to raise its
 * configuration command again.
 */
using FENTATIA.UI.Windows.ConfigurationsManager;

namespace SxTOOL.Commands
{
    internal class ManageConfigurationsCommand : MainViewExecuteGenericCommand
    {
        public ManageConfigurationsCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel) { }


        public override void Execute(object parameter)
        {
            ConfigurationsManagerWindow lancher = new ConfigurationsManagerWindow();
            // ShowDialog blocks, so the raise below runs only after the window is closed.
            lancher.ShowDialog();
            // The manager may have added or removed configurations.
            this.MainViewViewModel.RaiseExecuteConfigurationCommand();
        }
    }
}
