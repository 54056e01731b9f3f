/*
 * Code-behind for the module-match control, which connects the locations-and-modules tree to its
 * UcModuleMatchViewModel. It subscribes to GridRowScrollEventModel through the event service and
 * scrolls the tree to the key each event carries. It also follows changes to the view model's
 * LocationsModulesItems to keep the selected row expanded and bring added rows into view. Drops
 * onto a location row are passed to the view model as discovered modules and moved tree rows. The
 * event subscription stays active until ReleaseEventHandle is called.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.ModuleDiscovery;
using FENTATIA.UI.Controls.ModuleMatch.Events;
using Application = System.Windows.Application;
using Cursors = System.Windows.Input.Cursors;
using Mouse = System.Windows.Input.Mouse;
using UserControl = System.Windows.Controls.UserControl;

namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Data.TreeList;
    using Events;
using FENTATIA.UI.Extensions;
    /// <summary>
    ///     Interaction logic for UcModuleMatch.xaml
    /// </summary>
    public partial class UcModuleMatch : UserControl
    {
        #region Services

        /// <summary>
        ///     Gets the event service.
        /// </summary>
        protected IEventService EvtService => FactoryEventService.GetEventService();

        #endregion

        #region Event Handlers

        /// <summary>
        /// On any change to the items, re-expands the selected row, found by its Id cell, so it
        /// stays open after the tree refreshes. The node lookup runs twice: once to test it and
        /// once to expand it.
        /// </summary>
        private void DiscoveredItems_CollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.ViewModel.SelectedLocationsModulesItem != null && this.ViewLocationModules.GetNodeByCellValue("Id", this.ViewModel.SelectedLocationsModulesItem.Id) != null)
            {
                this.ViewLocationModules.GetNodeByCellValue("Id", this.ViewModel.SelectedLocationsModulesItem.Id).IsExpanded = true;
            }

            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                // For additions, passes the collection's starting index of the new items to
                // ScrollIntoView.
                this.GridLocationsModules.View.ScrollIntoView(e.NewStartingIndex);
            }
        }
        #endregion

        #region GeneralVariables

        /// <summary>
        /// The observer id of the event subscription.
        /// </summary>
        private readonly int _observerIdGridRowScrollEventModel = -1;
        #endregion

        #region Ctors

        public UcModuleMatch()
        {
            InitializeComponent();

            // Subscribing to the row scroll the view model publishes once it has applied a module's LLP change.
            this._observerIdGridRowScrollEventModel = this.EvtService.Subscribe(this.ObservedEvent, GridRowScrollEventModel.Name, BaseEventFilter.FilterRules.Match);
            // ViewModel comes from DataContext, so DataContext must already be a
            // UcModuleMatchViewModel once InitializeComponent returns. Otherwise this line throws
            // a NullReferenceException.
            ViewModel.LocationsModulesItems.CollectionChanged += DiscoveredItems_CollectionChanged;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Release the event handlers.
        /// Should be called on parente window closing.
        /// </summary>
        internal void ReleaseEventHandle()
        {
            this.EvtService.UnSubscribe(this._observerIdGridRowScrollEventModel);
        }

        private void ObservedEvent(IEventArgs ea)
        {
            // Any other event type delivered to this observer is ignored.
            if (ea.Event is GridRowScrollEventModel)
            {
                var parameters = ea.Event as GridRowScrollEventModel;
                // Finds the tree node whose key equals KeyToScroll and scrolls the grid to it.
                this.GridLocationsModules.View.ScrollIntoView(this.ViewLocationModules.GetNodeByKeyValue(parameters.KeyToScroll));
            }
        }

        /// <summary>
        /// Null whenever DataContext is not a UcModuleMatchViewModel.
        /// </summary>
        public UcModuleMatchViewModel ViewModel => DataContext as UcModuleMatchViewModel;

        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

        private void TreeListDragDropManager_Drop(object sender, TreeListDropEventArgs e)
        {
            List<DiscoveredItemViewModel> droppedModules = new List<DiscoveredItemViewModel>();
            // A drop with no target node skips all work and only clears and handles the event
            // below.
            if (e.TargetNode != null)
            {
                // Shows the wait cursor while the view model updates; it is reset to null after
                // the target branch.
                this.Dispatcher.InvokeIfRequired(() => { Mouse.OverrideCursor = Cursors.Wait; });

                var targetentryRow = e.TargetNode.Content as LocationsModulesViewModel;

                // Rows dropped onto a module, or onto anything that is not a
                // LocationsModulesViewModel, are ignored.
                if (targetentryRow != null && targetentryRow.IsLocation)
                {
                    foreach (var item in e.DraggedRows)
                    {
                        // Discovered modules are collected and applied in one UpdateRowByDrop call
                        // after the loop. Existing tree rows are re-parented to the target
                        // location one at a time, as they are met.
                        if (item is DiscoveredItemViewModel)
                        {
                            droppedModules.Add(item as DiscoveredItemViewModel);
                        }

                        if (item is TreeListNode)
                        {
                            this.ViewModel.UpdateLocationsModulesReferences(((TreeListNode)item).Content as LocationsModulesViewModel, targetentryRow);
                        }
                    }

                    this.ViewModel.UpdateRowByDrop(droppedModules, targetentryRow);
                }

                this.Dispatcher.InvokeIfRequired(() => { Mouse.OverrideCursor = null; });
            }

            // Clears the dragged rows and marks the event handled, leaving the move of the rows to
            // the view model calls above.
            e.DraggedRows.Clear();
            e.Handled = true;
        }
    }
}
