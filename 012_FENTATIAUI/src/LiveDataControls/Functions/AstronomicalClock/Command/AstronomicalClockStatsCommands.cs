/*
 * Two ICommand implementations for the astronomical-clock view. One marks a view model done, and
 * the other first calls SendToController on the compass view model and then marks it done. Both
 * can execute only when built with a non-null view model. CanExecuteChanged is never raised here,
 * so that answer is fixed for the command's lifetime.
 */
using FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.GrpCompass;
using System;
using System.Windows.Input;

namespace FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.Command
{
    public class CloseCommand : ICommand
    {
        private LiveDataViewModelBase _vm;

        public event EventHandler CanExecuteChanged;
        
        public CloseCommand(LiveDataViewModelBase vm)
        {
            this._vm = vm;
        }
        public bool CanExecute(object parameter)
        {
            if (this._vm == null)
            {
                return false;
            }
            else
            {
                return true;
            }
            
        }
        public void Execute(object parameter)
        {
            this._vm.IsDone = true;
        }
        
    }

    public class CloseAndSendCommand : ICommand
    {
        private FnAstronomicalClockGrpCompassViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public CloseAndSendCommand(FnAstronomicalClockGrpCompassViewModel vm)
        {
            this._vm = vm;
        }
        public bool CanExecute(object parameter)
        {
            if (this._vm == null)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        public void Execute(object parameter)
        {
            // Sending comes before IsDone, so values go out before the view is marked done; if
            // SendToController throws, IsDone stays unset.
            this._vm.SendToController();
            this._vm.IsDone = true;
        }

    }
}
