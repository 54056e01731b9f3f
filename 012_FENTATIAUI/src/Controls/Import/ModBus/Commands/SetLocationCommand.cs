/*
 * Lets the user pick a location for the selected Modbus row and copies the chosen location's id
 * and name onto that row. Enablement depends only on the list having rows. The command still
 * raises CanExecuteChanged when IsWorking changes, as well as when the list changes, in the first
 * case through the dispatcher captured in the constructor.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.UI.Common;
using System.Windows.Controls;
using System.Collections.Generic;
using NLog;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Finder;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using ILocation = FENTATIA.Model.Interfaces.ILocation;

namespace FENTATIA.UI.Controls.Import.ModBus.Commands
{
    public class SetLocationCommand : ICommand
    {
        private readonly ImportManagerViewModel _importManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            // Unlike the other commands, this does not check IsWorking, so a location can still be
            // set while a save is running. Execute does nothing when no row is selected.
            return _importManagerViewModel != null && _importManagerViewModel.DeviceModbusRegisterViewModelList.Any();
        }

        public SetLocationCommand(ImportManagerViewModel importManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _importManagerViewModel = importManagerViewModel;
            // The subscriptions are made here and are not removed in this class, so the view model
            // keeps a reference to this command.
            _importManagerViewModel.DeviceModbusRegisterViewModelList.CollectionChanged += DeviceModbusRegisterViewModelList_CollectionChanged;
            _importManagerViewModel.PropertyChanged += _importManagerViewModel_PropertyChanged;
        }

        private void DeviceModbusRegisterViewModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, new EventArgs());
            }
        }

        private void _importManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // CanExecute does not read IsWorking, so this notification only makes bound controls
            // query again and receive the same answer.
            if (e.PropertyName.Equals(nameof(_importManagerViewModel.IsWorking)))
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
            // The command acts on the view model's selected row; the command parameter is not
            // read.
            var elementSelected = _importManagerViewModel.SelectedModbusDeviceRegisterViewModel;
            if (elementSelected == null)
            {
                return;
            }

            ElementFinder elementFinder = new ElementFinder();

            // The finder receives criteria built from an empty id list and the row's current
            // LocationId, passed twice, and returns the chosen location or null.
            ILocation locationSelected = elementFinder.GetSelectedLocation(new LocationSearchCriteria(new List<int>()), elementSelected.LocationId, elementSelected.LocationId);

            // On null the row keeps its previous location id and name.
            if (locationSelected == null)
            {
                return;
            }

            // Both values come from the same returned location, so the row's id and name stay
            // paired.
            elementSelected.LocationId = locationSelected.UId;
            elementSelected.LocationName = locationSelected.Name;
        }
    }
}
