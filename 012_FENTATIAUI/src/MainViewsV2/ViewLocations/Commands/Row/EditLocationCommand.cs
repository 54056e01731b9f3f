/*
 * Row command that opens the edit wizard for the installation element whose id arrives as the
 * command parameter. It is enabled only while live data is off on the location view model. The
 * constructor subscribes to that view model's PropertyChanged, so DeregisterEvents must be called
 * when the row goes away, or the view model keeps this command alive. Selection or live data
 * changes re-raise CanExecuteChanged on the UI dispatcher so bound controls re-query CanExecute.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.Row
{
    public class EditLocationCommand : ICommand
    {
        private readonly UcLocationViewModel _ucLocationViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            // Without a view model there is nothing to read, so the command stays disabled.
            if (_ucLocationViewModel == null) return false;

            return !_ucLocationViewModel.IsLiveDataEnabled;
        }

        public EditLocationCommand(UcLocationViewModel ucLocationViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, as in
            // tests or hosted contexts.
            _dispatcher = System.Windows.Application.Current != null ?
                            System.Windows.Application.Current.Dispatcher :
                            System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucLocationViewModel = ucLocationViewModel;
            _ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }
        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties can change the outcome of CanExecute, so other
            // notifications are ignored.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            if (parameter == null)
                return;

            try
            {
                // The parameter may be any convertible value, e.g. "42" or 42 both look up element
                // 42.
                IElement element = CurrInstallation[Convert.ToInt32(parameter)];

                if (element != null)
                    // abrir wizard para editar o elemento
                    WizardHelper.EditElement(element);
            }
            catch
            {
                // Any failure, such as an unconvertible parameter or an error inside the wizard,
                // is swallowed and the edit silently does nothing.
                return;
            }
        }

        private Model.Installation.Installation CurrInstallation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }
    }
}
