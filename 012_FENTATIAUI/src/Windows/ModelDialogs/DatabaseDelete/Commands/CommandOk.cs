/*
 * OK command that can execute unless both optional bounds are enabled and the start falls after
 * the end. It listens to the view model's PropertyChanged and re-raises CanExecuteChanged for the
 * six range properties, so bound buttons query CanExecute again.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete;

namespace FENTATIA.UI.Windows.ModelDialogs.DatabaseDelete.Commands
{
    public class CommandOk : ICommand
    {
        DatabaseDeleteViewModel _vm;

        public event System.EventHandler CanExecuteChanged;

        public CommandOk(DatabaseDeleteViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other properties, such as ProgressBarPercentage, are ignored, so progress updates do
            // not trigger a re-evaluation.
            if (e.PropertyName == "EndDate" || e.PropertyName == "EndTime" || e.PropertyName == "StartDate" ||  e.PropertyName == "StartTime" || e.PropertyName == "IsEndChecked" || e.PropertyName == "IsStartChecked")
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }

        public bool CanExecute(object parameter)
        {
            bool result = true;

            //Canexecute if optional start and endtime are set and start is earlier end
            if (_vm.IsEndChecked && _vm.IsStartChecked)
            {
                DateTime start = _vm.StartDate;
                DateTime startTime = _vm.StartTime;
                // Only the hour, minute and second of the time value are added to the date. For
                // example, a midnight date plus 08:30:15 gives that day at 08:30:15. Equal start
                // and end still pass.
                start = start.AddHours(startTime.Hour).AddMinutes(startTime.Minute).AddSeconds(startTime.Second);

                DateTime end = _vm.EndDate;
                DateTime endTime = _vm.EndTime;
                end = end.AddHours(endTime.Hour).AddMinutes(endTime.Minute).AddSeconds(endTime.Second);

                result = start <= end; 
            }

            return result;
        }

        public void Execute(object parameter)
        {
            // Setting IsOk to true is what starts the task. IsDone stays false, so the window
            // stays open until the task terminates.
            _vm.IsOk = true;
            _vm.IsDone = false;
        }
    }
}
