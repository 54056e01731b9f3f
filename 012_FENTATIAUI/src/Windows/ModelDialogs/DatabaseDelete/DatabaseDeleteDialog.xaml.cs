/*
 * Code-behind that closes the dialog once the view model's IsDone turns true. While the task is
 * running, it asks for confirmation before closing and aborts the task if the user agrees.
 */
using System.ComponentModel;
using static FENTATIA.Localization.Keys.Application;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete
{
    /// <summary>
    /// Interaction logic for DatabaseDeleteDialog.xaml
    /// </summary>
    public partial class DatabaseDeleteDialog
    {
        public DatabaseDeleteDialog()
        {
            InitializeComponent();
            ViewModel.PropertyChanged += (s, e) =>
            {
                // Close is queued on the dispatcher instead of being called inside the
                // PropertyChanged handler.
                if (e.PropertyName == nameof(ViewModel.IsDone) && ViewModel.IsDone) Dispatcher.BeginInvoke(new System.Action(Close));
            };
        }

        public DatabaseDeleteViewModel ViewModel => DataContext as DatabaseDeleteViewModel;

        private void DatabaseDeleteDialogWindow_Closing(object sender, CancelEventArgs e)
        {
            if(ViewModel!=null && ViewModel.IsTaskRunning())
            {
                // A null dialog result counts as No, so the close is cancelled unless the user
                // answers Yes.
                e.Cancel = !ConfigurationModel.DialogHelper.ShowDialogWarning(UserMessages.Warning.DangerousExit, DialogChoices.YesNo).GetValueOrDefault();
                if(!e.Cancel)
                {
                    ViewModel.AbortTask();
                }
            }
        }
    }
}
