namespace FENTATIA.UI.Controls.DiscoveryManager.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.UI.Common;
    using Model.Management.Common.Device;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// Command to get the devices by model name.
    /// </summary>
    public class FilterByModelNameCommand : ICommand
    {
        /// <summary>
        /// the discovery ViewModel.
        /// </summary>
        private readonly DiscoveryManagerViewModel _discoveryManagerViewModel;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly Dispatcher _dispatcher;

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event System.EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher associated to the UI Thread.
        /// </summary>
        protected Dispatcher Dispatcher
        {
            // The dispatcher is captured once, in the constructor, and is used to raise
            // CanExecuteChanged.
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns><code>True</code>if this command can be executed; otherwise, <code>false</code>.</returns>
        public bool CanExecute(object parameter)
        {
            // A command built without a view model can never run.
            if (_discoveryManagerViewModel == null)
            {
                return false;
            }

            // Disabled while any work is running or while no family collection is selected; an
            // empty selection still enables the command.
            return !_discoveryManagerViewModel.IsWorking && _discoveryManagerViewModel.SelectedFamilies != null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterByModelNameCommand"/> class.
        /// </summary>
        /// <param name="discoveryManagerViewModel">
        /// the discovery manage view model.
        /// </param>
        public FilterByModelNameCommand(DiscoveryManagerViewModel discoveryManagerViewModel)
        {
            // Uses the application dispatcher when a WPF application exists, otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            _discoveryManagerViewModel = discoveryManagerViewModel;
            // The view model keeps a reference to this command through this handler for as long as
            // it lives.
            _discoveryManagerViewModel.PropertyChanged += _discoveryManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Discovery ViewModel PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">param the sender.</param>
        /// <param name="e">param event.</param>
        private void _discoveryManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched exactly and case-sensitively, so renaming a view-model
            // property silently stops the re-query.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedFamilies"))
            {
                // CanExecuteChanged is raised on the dispatcher thread, because the property
                // change may come from a worker thread and WPF command sources read CanExecute
                // there.
                this.Dispatcher.InvokeIfRequired(
                    () =>
                                                 {
                                                     if (CanExecuteChanged != null)
                                                     {
                                                         CanExecuteChanged(this, new System.EventArgs());
                                                     }
                                                 });
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            // Setting IsWorking first disables every command that listens for it while the list is
            // rebuilt.
            _discoveryManagerViewModel.IsWorking = true;

            List<DeviceViewModel> devices = new List<DeviceViewModel>();
            // The result keeps the order of SelectedFamilies, then the order of DeviceList within
            // each family. A family selected twice adds its devices twice, and a family with no
            // match adds nothing.
            foreach (var item in _discoveryManagerViewModel.SelectedFamilies)
            {
                List<DeviceViewModel> modelDevices = _discoveryManagerViewModel.DeviceList.Where(d => d.ModelName == item.ToString()).ToList();
                devices.AddRange(modelDevices);
            }

            // A new collection replaces the old one, so bindings pick up the whole result at once.
            _discoveryManagerViewModel.ObsDeviceList = new AsyncObservableCollection<DeviceViewModel>(devices);
            _discoveryManagerViewModel.IsWorking = false;
        }
    }

}
