/*
 * Gates derived commands on the view model's ExecuteIsNotTaskInProgress flag, and names it so
 * CanExecute is re-evaluated when that flag changes.
 */
namespace SxTOOL.Commands
{
    internal abstract class MainViewExecuteNotTaskInProgressCommand : MainViewCommand
    {
        public MainViewExecuteNotTaskInProgressCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        protected override bool MainViewProperty
        {
            get { return this.MainViewViewModel.ExecuteIsNotTaskInProgress; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(this.MainViewViewModel.ExecuteIsNotTaskInProgress); }
        }
    }
}
