/*
 * Gates generic commands on the view model's ExecuteGenericCommand flag, and names it so
 * CanExecute is re-checked when it changes.
 */
namespace SxTOOL.Commands
{
    internal abstract class MainViewExecuteGenericCommand : MainViewCommand
    {
        public MainViewExecuteGenericCommand(MainViewViewModel mainApp) : base(mainApp)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteGenericCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteGenericCommand); }
        }
    }
}
