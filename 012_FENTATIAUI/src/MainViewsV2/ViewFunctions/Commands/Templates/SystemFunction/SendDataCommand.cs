namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SystemFunction
{
    using System.Windows.Input;

    /// <summary>
    /// CanExecute always returns true, so controls bound to this command are never disabled by it.
    /// This class never raises CanExecuteChanged.
    /// </summary>
    public class SendDataCommand : ICommand
    {
        #region ICommand

        /// <inheritdoc />
        public event System.EventHandler CanExecuteChanged;

        /// <summary>
        ///     Determines whether this instance can execute the command.
        /// </summary>
        /// <param name="parameter">The parameter to use.</param>
        /// <returns>A boolean value.</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        ///     The execute action.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
        }

        #endregion
        public SendDataCommand()
        {
        }
    }
}
