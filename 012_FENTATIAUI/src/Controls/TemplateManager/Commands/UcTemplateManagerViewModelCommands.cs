/*
 * Four ICommand implementations for the template manager, each wrapping one
 * UcTemplateManagerViewModel. Each command is enabled only while the view model's IsWorking is
 * false. Each one subscribes to the view model's PropertyChanged, so a change of IsWorking raises
 * CanExecuteChanged through the dispatcher captured at construction, and bound controls re-query
 * CanExecute. IsWorking is set from the view model's loading thread, which is why the raise goes
 * through a dispatcher. CloseCommand flags the view model as done, RemoveTemplateCommand drops the
 * selected template, and AddNewTemplateCommand appends a numbered one.
 */
using System;
using System.Windows;
using System.Windows.Input;

using FENTATIA.Model.Installation;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.TemplateManager.Commands
{
    public class CloseCommand : ICommand
    {
        readonly UcTemplateManagerViewModel _ucTemplateManagerViewModel;
        /// <summary>
        /// Captured once in the constructor, and every CanExecuteChanged raise of this command goes
        /// through it.
        /// </summary>
        readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Returns false when there is no view model. Otherwise it returns true only while the view
        /// model is not loading, read through IsNotWorking, which is the negation of IsWorking.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucTemplateManagerViewModel == null)
            {
                return false;
            }

            return _ucTemplateManagerViewModel.IsNotWorking;
        }

        public CloseCommand(UcTemplateManagerViewModel ucTemplateManagerViewModel)
        {
            // Uses the application's dispatcher when an Application exists, and otherwise the
            // dispatcher of the thread that builds the command. CanExecuteChanged is then raised
            // there rather than on the loading thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucTemplateManagerViewModel = ucTemplateManagerViewModel;
            // The view model must be non-null here, because subscribing to its event dereferences
            // it.
            _ucTemplateManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Only the "IsWorking" notification matters here. The view model raises it, followed by
        /// "IsNotWorking", each time the flag flips, so this one check covers both.
        /// </summary>
        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Only sets the view model's IsDone flag; the command itself closes nothing.
            _ucTemplateManagerViewModel.IsDone = true;
        }
    }

    public class ApplyToSelectedCommand : ICommand
    {
        readonly UcTemplateManagerViewModel _ucTemplateManagerViewModel;
        readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Same rule as CloseCommand: false when there is no view model, otherwise enabled while
        /// IsWorking is false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucTemplateManagerViewModel == null)
            {
                return false;
            }

            return (_ucTemplateManagerViewModel.IsWorking == false);
        }

        public ApplyToSelectedCommand(UcTemplateManagerViewModel ucTemplateManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucTemplateManagerViewModel = ucTemplateManagerViewModel;
            _ucTemplateManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
        }
    }

    public class RemoveTemplateCommand : ICommand
    {
        readonly UcTemplateManagerViewModel _ucTemplateManagerViewModel;
        readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucTemplateManagerViewModel == null)
            {
                return false;
            }

            return (_ucTemplateManagerViewModel.IsWorking == false);
        }

        /// <summary>
        /// Same wiring as CloseCommand: it captures a dispatcher and listens for IsWorking on the
        /// given view model, which must be non-null.
        /// </summary>
        public RemoveTemplateCommand(UcTemplateManagerViewModel ucTemplateManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucTemplateManagerViewModel = ucTemplateManagerViewModel;
            _ucTemplateManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Removes whichever template is selected when the command runs. The selection is read
            // from SelectedTemplateObject, and the command parameter is ignored.
            _ucTemplateManagerViewModel.TemplateObjectItems.Remove(_ucTemplateManagerViewModel.SelectedTemplateObject);
        }
    }

    public class AddNewTemplateCommand : ICommand
    {
        readonly UcTemplateManagerViewModel _ucTemplateManagerViewModel;
        readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucTemplateManagerViewModel == null)
            {
                return false;
            }

            return (_ucTemplateManagerViewModel.IsWorking == false);
        }

        public AddNewTemplateCommand(UcTemplateManagerViewModel ucTemplateManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucTemplateManagerViewModel = ucTemplateManagerViewModel;
            _ucTemplateManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // The new template's number and name come from the current count: with two templates,
            // the new one gets 3 and "Template 3". The number follows the count rather than the
            // highest existing number, so after a removal it can equal a number already in the
            // list. The third argument is always the same fixed string.
            TemplateObjectViewModel templateObjectViewModel = new TemplateObjectViewModel(_ucTemplateManagerViewModel.TemplateObjectItems.Count + 1, "Template " + (_ucTemplateManagerViewModel.TemplateObjectItems.Count + 1), "SBPSUSL45");
            _ucTemplateManagerViewModel.TemplateObjectItems.Add(templateObjectViewModel);
        }
    }
}
