/*
 * Removes the selected rows of the module-match tree from the installation singleton. Execute
 * marks the shared view model busy and shows a wait cursor through the dispatcher. It then copies
 * the selected nodes and walks that copy in three passes, sending module rows to DeleteModule and
 * location rows to DeleteLocation, before clearing the busy flag and the cursor. Each helper looks
 * its element up by row Id and acts only when the element has the expected interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.ModuleMatch.Events;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
using ILocation = FENTATIA.Model.Interfaces.ILocation;
using FENTATIA.Model.Common;
namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    /// <summary>
    /// Deletes every selected node except rows with ParentId -1: plain modules first, then submasters, then locations.
    /// </summary>
    public class DeleteCommand : ICommand
    {
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public DeleteCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the thread building the command; every CanExecuteChanged raise and
            // cursor change goes through it.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleMatchViewModel = moduleMatchViewModel;
            _moduleMatchViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raises CanExecuteChanged only for the three names whose state CanExecute depends on;
            // other property changes leave the command state alone.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem") || e.PropertyName.Equals("IsIntelligentAutoadressing"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_moduleMatchViewModel == null)
                return false;

            // Only the single selected row is checked here, while Execute acts on SelectedNodes; a
            // top row with ParentId -1 disables the command, and so does a running intelligent
            // addressing pass.
            return _moduleMatchViewModel.IsNotWorking && _moduleMatchViewModel.SelectedLocationsModulesItem != null && _moduleMatchViewModel.SelectedLocationsModulesItem.ParentId != -1 && !_moduleMatchViewModel.IsIntelligentAutoadressing;
        }

        public void Execute(object parameter)
        {
            Dispatcher.InvokeIfRequired(() =>
            {
                _moduleMatchViewModel.IsWorking = true;
                Mouse.OverrideCursor = Cursors.Wait;
            }, DispatcherPriority.Normal);

            // The copy fixes the set of nodes for all three passes even if SelectedNodes changes
            // as elements are removed; null entries pass the filter and are then skipped by the
            // null check in each loop.
            List<LocationsModulesViewModel> nodes = new List<LocationsModulesViewModel>(_moduleMatchViewModel.SelectedNodes.Where(n => n == null || n.ParentId != -1));

            //first delete modules different from submaster
            foreach (var lmvm in nodes)
            {
                if (lmvm != null && !lmvm.IsSubmaster && !lmvm.IsLocation)
                {
                    DeleteModule(lmvm);
                }
            }

            //then delete submaster
            foreach (var lmvm in nodes)
            {
                if (lmvm != null && lmvm.IsSubmaster)
                {
                    DeleteModule(lmvm);
                }
            }

            //delete locations
            foreach (var lmvm in nodes)
            {
                if (lmvm != null && lmvm.IsLocation)
                {
                    DeleteLocation(lmvm);
                }
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                _moduleMatchViewModel.IsWorking = false;
                Mouse.OverrideCursor = null;
            }, DispatcherPriority.Normal);
        }

        private void DeleteLocation(LocationsModulesViewModel lmvm)
        {
            // The row Id keys into the installation; a row whose element is not a location is
            // ignored.
            var instElement = Installation.GetInstance()[lmvm.Id];
            if (instElement is ILocation)
            {
                var location = instElement as ILocation;
                                
                // Parent is read after the location is removed, so its Leafs count reflects the
                // deletion: a car park with one floor loses that floor and is then deleted too,
                // while with two floors only the selected floor goes.
                CopyPasteHelper.DeleteLocation(location);

                //If a floor is selected
                if(location.Parent != null && location.Parent.Family == ElementFamilies.Carpark)
                {
                    //And it has no more floors...
                    if (location.Parent.Leafs.Count == 0)
                    {
                        //the parent can deleted
                        CopyPasteHelper.DeleteLocation(location.Parent);
                    }
                }
            }
        }

        private void DeleteModule(LocationsModulesViewModel lmvm)
        {
            // Rows whose element is not a module are ignored, so no event is published for them.
            var instElement = Installation.GetInstance()[lmvm.Id];
            if (instElement is IModule)
            {
                var module = instElement as IModule;
                CopyPasteHelper.DeleteModule(module);
                // The deletion event is published only after the module is removed, on the view
                // model's own event service.
                _moduleMatchViewModel.EvtService.Publish(new ModuleDeletedEventModel(module));
            }
        }
    }
}
