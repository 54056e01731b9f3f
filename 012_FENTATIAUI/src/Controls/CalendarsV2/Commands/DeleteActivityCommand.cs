/*
 * Removes the selected activity from the calendar view model's ActivityList, and is enabled only
 * while a view model exists and a row is selected. Changes to SelectedRowItem raise
 * CanExecuteChanged through the captured dispatcher, so bound controls re-evaluate.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Extensions;
using Action = System.Action;

namespace FENTATIA.UI.Controls.CalendarsV2.Commands
{
    public class DeleteActivityCommand : ICommand
    {
        #region fields

        private readonly CalendarViewModel _calendarViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher = System.Windows.Application.Current != null
            ? System.Windows.Application.Current.Dispatcher
            : System.Windows.Threading.Dispatcher.CurrentDispatcher;

        #endregion

        #region prop

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region method

        /// <summary>
        /// Re-evaluated each time SelectedRowItem changes, so the command's enabled state follows
        /// the selection.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_calendarViewModel == null)
            {
                return false;
            }

            return _calendarViewModel.SelectedRowItem != null;
        }

        public DeleteActivityCommand(CalendarViewModel compileManagerViewModel)
        {
            _calendarViewModel = compileManagerViewModel;
            _calendarViewModel.PropertyChanged += _calendarViewModel_PropertyChanged;
        }

        private void _calendarViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedRowItem"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        public void Execute(object parameter)
        {
            // Deletes whatever SelectedRowItem holds at the moment Execute runs; CanExecute
            // handles the empty-selection case for bound controls.
            _calendarViewModel.ActivityList.Remove(_calendarViewModel.SelectedRowItem);
        }

        #endregion
    }
}
