/*
 * Coordinates the Modbus driver editor screen: it holds the child panel view models, the driver
 * list rows, the flat parent/child node list behind the driver tree, and which detail panel is
 * shown. Data comes from ModbusDriverEditorManager and DriverDctManager responses and is turned
 * into RowDriverViewModel rows and TreeNodeViewModel nodes. User actions such as save, copy,
 * delete, import, export, build, rollback and activate go back through those managers and end with
 * a UserMessage. Each panel view model gets a back reference through SetMainViewModel when
 * assigned, and most methods use the panels directly, so the panels must be assigned before those
 * methods run. SelectedDriver is shared state that build, rollback, activate and the test tab act
 * on. Tree nodes are linked only by integer NodeId and ParentId values, so code that adds or
 * removes nodes has to keep those ids unique and consistent.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.UI.Extensions;
using static FENTATIA.Localization.Keys.Driver.UserMessages.ActionResults.ImportDct;
using static FENTATIA.Localization.Keys.Windows.Modbus.DriverEditorWindow.UserMessages;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.ModbusDriverEditor;
using FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelConfig;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverList;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelGeneral;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelGroup;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTrend;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeCopy;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable;
using FENTATIA.UI.Core;
using FENTATIA.UI.Windows.ModbusDriverEditor.Events;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// Class UcModbusDriverEditorViewModel.
    /// </summary>
    public class UcModbusDriverEditorViewModel : BaseViewModel
    {
        #region Miembros
        /// <summary>
        /// The test visibility
        /// </summary>
        private ICommand testVisibility;
        /// <summary>
        /// The is debug mode
        /// </summary>
        private bool isDebugMode;
        // Int
        private long _focusIdDriver;
        /// <summary>
        /// Index of the active tab. SelectTreeViewTab writes 1 and SelectDriverTestTab writes 2,
        /// and a change to 0 makes the SelectedTab setter autosave the selected tree item.
        /// </summary>
        private int _selectedTab;

        /// <summary>
        /// Handle returned by EvtService.Subscribe in the constructor. OnEventPublished passes it
        /// back to UnSubscribe, so the row-focus event is acted on only once per instance.
        /// </summary>
        private int _eventServiceModbusDriverEditorFocusRow = 0;

        /// <summary>
        /// Backing flags for EditIsSelected and TestIsSelected. Their setters call the list panel's
        /// edit or test action only when a flag changes to true.
        /// </summary>
        private bool _editIsSelected;
        private bool _testIsSelected;
        /// <summary>
        /// Starts true so the tab control is usable before any build. ShowProgressBar clears it and
        /// HideProgressBar sets it back, which keeps tab switching disabled while a build runs.
        /// </summary>
        private bool tabControlEnabling = true;
        private bool tabMasterDetailEnabling;
        private bool tabDriverTestEnabling;
        // Visibilidades
        private Visibility _pnlDriverListVisibility;
        /// <summary>
        /// These visibility fields start at the enum default, Visible, so every panel shows until
        /// SetPanelVisibility or a caller assigns them through the properties below.
        /// </summary>
        private Visibility _gridMasterVisibility;
        private Visibility _pnlGeneralVisibility;
        private Visibility _pnlConfigVisibility;
        private Visibility _pnlGroupVisibility;
        private Visibility _pnlTrendVisibility;
        private Visibility _pnlVariableVisibility;
        private Visibility _pnlTreeNewVisibility;
        private Visibility _pnlTreeCopyVisibility;
        private Visibility _progressBarVisibility;
        // Viewmodels        
        private UcDriverPanelListViewModel _pnlDriverListViewModel;
        /// <summary>
        /// Child panel view models. Each is handed this view model through SetMainViewModel in its
        /// property setter, and the methods below call into them without their own null checks.
        /// </summary>
        private UcPanelDriverTreeViewModel _pnlDriverTreeViewModel;
        private UcPanelDriverTestViewModel _pnlDriverTestViewModel;
        private UcPanelGeneralViewModel _pnlGeneralViewModel;
        private UcPanelConfigViewModel _pnlConfigViewModel;
        private UcPanelGroupViewModel _pnlGroupViewModel;
        private UcPanelTrendViewModel _pnlTrendViewModel;
        private UcPanelVariableViewModel _pnlVariableViewModel;
        private UcPanelVariableDigitalViewModel _pnlVariableDigitalViewModel;
        private UcPanelTreeNewViewModel _pnlTreeNewViewModel;
        private UcPanelTreeCopyViewModel _pnlTreeCopyViewModel;
        private UcProgressBarViewModel _progressBarViewModel;
        // Objetos Comunes       
        private DriverItemFamilies _selectedItemFamily;
        /// <summary>
        /// Driver currently loaded into the tree. Build, rollback, activate and the test tab all
        /// act on it, and LoadTreeViewData is where it is normally set.
        /// </summary>
        private DriverItem _selectedDriver;
        private TreeNodeViewModel _selectedTreeNodeItem;
        /// <summary>
        /// Backing list for SysElectricVarList. It is filled only by
        /// LoadSystemElectricVariableList.
        /// </summary>
        private IEnumerable<SystemVariable> _sysElectricVarList;

        #endregion

        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="UcModbusDriverEditorViewModel"/>.
        /// </summary>
        public UcModbusDriverEditorViewModel()
        {
            // The command is constructed with this view model, and assigning it through the
            // private setter raises PropertyChanged for any binding already attached.
            TestVisibility = new TestCommand(this);
            // The debug flag is read from the installation once, at construction. Later changes to
            // the installation setting are not picked up unless the setter is called again.
            IsDebugMode = Installation.GetInstance().IsDebugMode;

            // Listens for ModbusDriverEditorRowHasFocus events matched by name. The handle is kept
            // so OnEventPublished can drop the subscription after the first event that carries a
            // driver id.
            _eventServiceModbusDriverEditorFocusRow = EvtService.Subscribe(OnEventPublished, ModbusDriverEditorRowHasFocus.Name, BaseEventFilter.FilterRules.Match);

            // Dispatcher
            Dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }


        /// <summary>
        /// Stores the driver id from the first ModbusDriverEditorRowHasFocus event in
        /// _focusIdDriver and then unsubscribes, so later events of that kind are ignored.
        /// LoadDriverListItems reads the id once the list is filled and sets it back to 0, which
        /// stands for no pending focus.
        /// </summary>
        private void OnEventPublished(IEventArgs ea)
        {
            // The as cast yields null for any other event payload, and such events leave both the
            // stored id and the subscription untouched.
            var tem = ea.Event as ModbusDriverEditorRowHasFocus;

            if (tem != null)
            {
                _focusIdDriver = tem.IdDriver;
                EvtService.UnSubscribe(_eventServiceModbusDriverEditorFocusRow);
            }

        }

        #endregion
        #region ICommand
        /// <summary>
        /// Gets or sets the test visibility.
        /// </summary>
        /// <value>The test visibility.</value>
        public ICommand TestVisibility
        {
            get
            {
                return testVisibility;
            }

            // Private setter: only the constructor assigns the command.
            private set
            {
                
                // Every property setter in this class returns early, or skips its body, when the
                // value is unchanged. As a result PropertyChanged and any side effect in the
                // setter run only for real changes.
                if (Equals(testVisibility, value))
                {
                    return;
                }

                testVisibility = value;
                OnPropertyChanged("TestVisibility");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is debug mode.
        /// </summary>
        /// <value><c>true</c> if this instance is debug mode; otherwise, <c>false</c>.</value>
        public bool IsDebugMode
        {
            get
            {
                return isDebugMode;
            }

            set
            {
                if (isDebugMode == value)
                {
                    return;
                }

                isDebugMode = value;
                OnPropertyChanged("IsDebugMode");
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Both static helpers fetch the singleton on every access instead of caching it in a
        /// field.
        /// </summary>
        private static Installation CurrentInstallation => Installation.GetInstance();
        /// <summary>
        /// Gets the evt service.
        /// </summary>
        /// <value>The evt service.</value>
        private static IEventService EvtService => FactoryEventService.GetEventService();
        /// <summary>
        /// The dispatcher
        /// </summary>
        /// <value>The dispatcher.</value>
        public System.Windows.Threading.Dispatcher Dispatcher { get; }
        /// <summary>
        /// Gets or sets the selected tab.
        /// </summary>
        /// <value>The selected tab.</value>
        public int SelectedTab
        {
            get
            {
                return _selectedTab;
            }

            set
            {
                // Setting the index already held does nothing. Reselecting the current tab
                // therefore neither autosaves nor notifies.
                if (_selectedTab != value)
                {
                    _selectedTab = value;

                    // Autosave on tab change
                    if (_selectedTab == 0 && PnlDriverTreeViewModel.SelectedTreeItem != null)
                    {
                        // The field already holds the new index when the autosave runs, and
                        // PropertyChanged fires after it. The item being edited is saved before
                        // listeners learn of the switch to tab 0.
                        PnlDriverTreeViewModel.Autosave(PnlDriverTreeViewModel.SelectedTreeItem);
                    }

                    OnPropertyChanged("SelectedTab");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edit selected.
        /// </summary>
        /// <value><c>true</c> if this instance is edit selected; otherwise, <c>false</c>.</value>
        public bool EditIsSelected
        {
            get
            {
                return _editIsSelected;
            }

            set
            {
                // Setting false only records the state. EditDriverItem runs on each change to
                // true, so the flag has to return to false before it can trigger the edit action
                // again.
                if (_editIsSelected != value)
                {
                    _editIsSelected = value;
                    if (_editIsSelected)
                    {
                        PnlDriverListViewModel.EditDriverItem();
                    }

                    OnPropertyChanged("EditIsSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is test selected.
        /// </summary>
        /// <value><c>true</c> if this instance is test selected; otherwise, <c>false</c>.</value>
        public bool TestIsSelected
        {
            get
            {
                return _testIsSelected;
            }

            set
            {
                // Same pattern as EditIsSelected: TestDriverItem on the list panel runs only on a
                // change to true, and turning the flag off triggers nothing.
                if (_testIsSelected != value)
                {
                    _testIsSelected = value;
                    if (_testIsSelected)
                    {
                        PnlDriverListViewModel.TestDriverItem();
                    }

                    OnPropertyChanged("TestIsSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UcModbusDriverEditorViewModel"/> is tabmasterdetailenabling.
        /// </summary>
        /// <value><c>true</c> if tabmasterdetailenabling; otherwise, <c>false</c>.</value>
        public bool TabMasterDetailEnabling
        {
            get
            {
                return tabMasterDetailEnabling;
            }

            set
            {
                if (tabMasterDetailEnabling == value)
                {
                    return;
                }

                tabMasterDetailEnabling = value;
                OnPropertyChanged("TabMasterDetailEnabling");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UcModbusDriverEditorViewModel"/> is tabdrivertestenabling.
        /// </summary>
        /// <value><c>true</c> if tabdrivertestenabling; otherwise, <c>false</c>.</value>
        public bool TabDriverTestEnabling
        {
            get
            {
                return tabDriverTestEnabling;
            }

            set
            {
                if (tabDriverTestEnabling == value)
                {
                    return;
                }

                tabDriverTestEnabling = value;
                OnPropertyChanged("TabDriverTestEnabling");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tab control is enabled.
        /// </summary>
        /// <value><c>true</c> if the tab control is enabled; otherwise, <c>false</c>.</value>
        public bool TabControlEnabling
        {
            get
            {
                return tabControlEnabling;
            }

            set
            {
                // ShowProgressBar sets this to false and HideProgressBar sets it back to true.
                // Binding the tab control to it keeps the user on the current tab during a build.
                if (tabControlEnabling == value)
                {
                    return;
                }

                tabControlEnabling = value;
                OnPropertyChanged("TabControlEnabling");
            }
        }
        #endregion
        #region Visibility

        /// <summary>
        /// Gets or sets the panel driver list visibility.
        /// </summary>
        /// <value>The panel driver list visibility.</value>
        public Visibility PnlDriverListVisibility
        {
            get
            {
                return _pnlDriverListVisibility;
            }

            set
            {
                if (_pnlDriverListVisibility == value)
                {
                    return;
                }

                _pnlDriverListVisibility = value;
                OnPropertyChanged("PnlDriverListVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the grid master visibility.
        /// </summary>
        /// <value>The grid master visibility.</value>
        public Visibility GridMasterVisibility
        {
            get
            {
                return _gridMasterVisibility;
            }

            set
            {
                if (_gridMasterVisibility == value)
                {
                    return;
                }

                _gridMasterVisibility = value;
                OnPropertyChanged("GridMasterVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the Panel General.
        /// </summary>
        /// <value>The visibility of the GRID detalle.</value>
        public Visibility PnlGeneralVisibility
        {
            get
            {
                return _pnlGeneralVisibility;
            }

            set
            {
                // SetPanelVisibility writes this and the configuration, group, trend and variable
                // visibilities together. After each call at most one of these five is Visible.
                if (_pnlGeneralVisibility == value)
                {
                    return;
                }

                _pnlGeneralVisibility = value;
                OnPropertyChanged("PnlGeneralVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the configuration panel.
        /// </summary>
        /// <value>The visibilidad GRID configuracion.</value>
        public Visibility PnlConfigVisibility
        {
            get
            {
                return _pnlConfigVisibility;
            }

            set
            {
                if (_pnlConfigVisibility == value)
                {
                    return;
                }

                _pnlConfigVisibility = value;
                OnPropertyChanged("PnlConfigVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibilidad GRID grupo.
        /// </summary>
        /// <value>The visibilidad GRID grupo.</value>
        public Visibility PnlGroupVisibility
        {
            get
            {
                return _pnlGroupVisibility;
            }

            set
            {
                if (_pnlGroupVisibility == value)
                {
                    return;
                }

                _pnlGroupVisibility = value;
                OnPropertyChanged("PnlGroupVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibilidad GRID trend.
        /// </summary>
        /// <value>The visibilidad GRID trend.</value>
        public Visibility PnlTrendVisibility
        {
            get
            {
                return _pnlTrendVisibility;
            }

            set
            {
                if (_pnlTrendVisibility == value)
                {
                    return;
                }

                _pnlTrendVisibility = value;
                OnPropertyChanged("PnlTrendVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibilidad GRID variable.
        /// </summary>
        /// <value>The visibilidad GRID variable.</value>
        public Visibility PnlVariableVisibility
        {
            get
            {
                return _pnlVariableVisibility;
            }

            set
            {
                if (_pnlVariableVisibility == value)
                {
                    return;
                }

                _pnlVariableVisibility = value;
                OnPropertyChanged("PnlVariableVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the panel tree new visibility.
        /// </summary>
        /// <value>The panel tree new visibility.</value>
        public Visibility PnlTreeNewVisibility
        {
            get
            {
                return _pnlTreeNewVisibility;
            }

            set
            {
                // SetPanelVisibility does not touch the new-tree and copy-tree panel visibilities.
                // They change only through these two setters.
                if (_pnlTreeNewVisibility == value)
                {
                    return;
                }

                _pnlTreeNewVisibility = value;
                OnPropertyChanged("PnlTreeNewVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the panel tree copy visibility.
        /// </summary>
        /// <value>The panel tree copy visibility.</value>
        public Visibility PnlTreeCopyVisibility
        {
            get
            {
                return _pnlTreeCopyVisibility;
            }

            set
            {
                if (_pnlTreeCopyVisibility == value)
                {
                    return;
                }

                _pnlTreeCopyVisibility = value;
                OnPropertyChanged("PnlTreeCopyVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the visibilidad GRID barra progreso.
        /// </summary>
        /// <value>The visibilidad GRID barra progreso.</value>
        public Visibility ProgressBarVisibility
        {
            get
            {
                return _progressBarVisibility;
            }

            set
            {
                // ShowProgressBar and HideProgressBar switch this between Visible and Collapsed,
                // alongside TabControlEnabling.
                if (_progressBarVisibility == value)
                {
                    return;
                }

                _progressBarVisibility = value;
                OnPropertyChanged("ProgressBarVisibility");
            }
        }
        #endregion

        #region ViewModels

        /// <summary>
        /// Gets or sets the panel driver list view model.
        /// </summary>
        /// <value>The panel driver list view model.</value>
        public UcDriverPanelListViewModel PnlDriverListViewModel
        {
            get
            {
                return _pnlDriverListViewModel;
            }

            set
            {
                // Each panel property below follows the same order: store, notify, then call
                // SetMainViewModel(this) on the new value. Because that call is made on the
                // assigned value, it must not be null.
                if (Equals(_pnlDriverListViewModel, value))
                {
                    return;
                }

                _pnlDriverListViewModel = value;
                OnPropertyChanged("PnlDriverListViewModel");
                _pnlDriverListViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel driver tree view model.
        /// </summary>
        /// <value>The panel driver tree view model.</value>
        public UcPanelDriverTreeViewModel PnlDriverTreeViewModel
        {
            get
            {
                return _pnlDriverTreeViewModel;
            }

            set
            {
                if (Equals(_pnlDriverTreeViewModel, value))
                {
                    return;
                }

                _pnlDriverTreeViewModel = value;
                OnPropertyChanged("PnlDriverTreeViewModel");
                // The tree panel is used by SelectedTab, CheckForSaveBeforeClose and every tree
                // method here through its TreeListSource and SelectedTreeItem.
                _pnlDriverTreeViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel driver test view model.
        /// </summary>
        /// <value>The panel driver test view model.</value>
        public UcPanelDriverTestViewModel PnlDriverTestViewModel
        {
            get
            {
                return _pnlDriverTestViewModel;
            }

            set
            {
                if (Equals(_pnlDriverTestViewModel, value))
                {
                    return;
                }

                _pnlDriverTestViewModel = value;
                OnPropertyChanged("PnlDriverTestViewModel");
                // SelectDriverTestTab initialises this panel with SelectedDriver.
                // CheckForSaveBeforeClose uses its bridge view model to disconnect when closing.
                _pnlDriverTestViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel general view model.
        /// </summary>
        /// <value>The panel general view model.</value>
        public UcPanelGeneralViewModel PnlGeneralViewModel
        {
            get
            {
                return _pnlGeneralViewModel;
            }

            set
            {
                if (Equals(_pnlGeneralViewModel, value))
                {
                    return;
                }

                _pnlGeneralViewModel = value;
                OnPropertyChanged("PnlGeneralViewModel");
                _pnlGeneralViewModel.SetMainViewModel(this);
            }
        }


        /// <summary>
        /// Gets or sets the panel configuration view model.
        /// </summary>
        /// <value>The panel configuration view model.</value>
        public UcPanelConfigViewModel PnlConfigViewModel
        {
            get
            {
                return _pnlConfigViewModel;
            }

            set
            {
                if (Equals(_pnlConfigViewModel, value))
                {
                    return;
                }

                _pnlConfigViewModel = value;
                OnPropertyChanged("PnlConfigViewModel");
                _pnlConfigViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel group view model.
        /// </summary>
        /// <value>The panel group view model.</value>
        public UcPanelGroupViewModel PnlGroupViewModel
        {
            get
            {
                return _pnlGroupViewModel;
            }

            set
            {
                if (Equals(_pnlGroupViewModel, value))
                {
                    return;
                }

                _pnlGroupViewModel = value;
                OnPropertyChanged("PnlGroupViewModel");
                _pnlGroupViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel trend view model.
        /// </summary>
        /// <value>The panel trend view model.</value>
        public UcPanelTrendViewModel PnlTrendViewModel
        {
            get
            {
                return _pnlTrendViewModel;
            }

            set
            {
                if (Equals(_pnlTrendViewModel, value))
                {
                    return;
                }

                _pnlTrendViewModel = value;
                OnPropertyChanged("PnlTrendViewModel");
                _pnlTrendViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel variable view model.
        /// </summary>
        /// <value>The panel variable view model.</value>
        public UcPanelVariableViewModel PnlVariableViewModel
        {
            get
            {
                return _pnlVariableViewModel;
            }

            set
            {
                if (Equals(_pnlVariableViewModel, value))
                {
                    return;
                }

                _pnlVariableViewModel = value;
                OnPropertyChanged("PnlVariableViewModel");
                _pnlVariableViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel variable digital view model.
        /// </summary>
        /// <value>The panel variable digital view model.</value>
        public UcPanelVariableDigitalViewModel PnlVariableDigitalViewModel
        {
            get
            {
                return _pnlVariableDigitalViewModel;
            }

            set
            {
                if (Equals(_pnlVariableDigitalViewModel, value))
                {
                    return;
                }

                _pnlVariableDigitalViewModel = value;
                OnPropertyChanged("PnlVariableDigitalViewModel");
                // InitPanelData never routes to this panel, because DriverVar nodes go to
                // PnlVariableViewModel. It receives only the back reference set here.
                _pnlVariableDigitalViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel tree new view model.
        /// </summary>
        /// <value>The panel tree new view model.</value>
        public UcPanelTreeNewViewModel PnlTreeNewViewModel
        {
            get
            {
                return _pnlTreeNewViewModel;
            }

            set
            {
                if (Equals(_pnlTreeNewViewModel, value))
                {
                    return;
                }

                _pnlTreeNewViewModel = value;
                OnPropertyChanged("PnlTreeNewViewModel");
                _pnlTreeNewViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel tree copy view model.
        /// </summary>
        /// <value>The panel tree copy view model.</value>
        public UcPanelTreeCopyViewModel PnlTreeCopyViewModel
        {
            get
            {
                return _pnlTreeCopyViewModel;
            }

            set
            {
                if (Equals(_pnlTreeCopyViewModel, value))
                {
                    return;
                }

                _pnlTreeCopyViewModel = value;
                OnPropertyChanged("PnlTreeCopyViewModel");
                _pnlTreeCopyViewModel.SetMainViewModel(this);
            }
        }

        /// <summary>
        /// Gets or sets the panel progress bar view model.
        /// </summary>
        /// <value>The panel progress bar view model.</value>
        public UcProgressBarViewModel ProgressBarViewModel
        {
            get
            {
                return _progressBarViewModel;
            }

            set
            {
                if (Equals(_progressBarViewModel, value))
                {
                    return;
                }

                _progressBarViewModel = value;
                OnPropertyChanged("ProgressBarViewModel");
                // During a build, ProgressBarSetText writes Percentage and ProgressBarText into
                // this view model.
                _progressBarViewModel.SetMainViewModel(this);
            }
        }
        #endregion

        #region ObjetosByRefs
        /// <summary>
        /// Gets or sets the selected item type.
        /// </summary>
        /// <value>The selected item type.</value>
        public DriverItemFamilies SelectedItemFamily
        {
            get
            {
                return _selectedItemFamily;
            }

            set
            {
                // A change of family first raises PropertyChanged and then switches the detail
                // panels through UpdatePanelsVisibility. Setting the same family again leaves the
                // panels as they are.
                if (_selectedItemFamily != value)
                {
                    _selectedItemFamily = value;
                    OnPropertyChanged("SelectedItemFamily");
                    UpdatePanelsVisibility(_selectedItemFamily);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected driver.
        /// </summary>
        /// <value>The selected driver.</value>
        public DriverItem SelectedDriver
        {
            get
            {
                return _selectedDriver;
            }

            set
            {
                // Replacing the driver does not rebuild the tree. Callers such as LoadTreeViewData
                // call InsertDriverTree themselves.
                if (Equals(_selectedDriver, value))
                {
                    return;
                }

                _selectedDriver = value;
                OnPropertyChanged("SelectedDriver");
            }
        }


        /// <summary>
        /// Gets or sets the selected tree node item.
        /// </summary>
        /// <value>The selected tree node item.</value>
        public TreeNodeViewModel SelectedTreeNodeItem
        {
            get
            {
                return _selectedTreeNodeItem;
            }

            set
            {
                if (Equals(_selectedTreeNodeItem, value))
                {
                    return;
                }

                _selectedTreeNodeItem = value;
                OnPropertyChanged("SelectedTreeNodeItem");
            }
        }
        /// <summary>
        /// Gets the manager.
        /// </summary>
        /// <value>The manager.</value>
        public ModbusDriverEditorManager Manager => ModbusDriverEditorManager.Instance;
        /// <summary>
        /// Gets the sys electric variable list.
        /// </summary>
        /// <value>The sys electric variable list.</value>
        public IEnumerable<SystemVariable> SysElectricVarList
        {
            get
            {
                return _sysElectricVarList;
            }

            private set
            {
                // Private setter: only LoadSystemElectricVariableList assigns the list, and a
                // change raises PropertyChanged for bound views.
                if (Equals(_sysElectricVarList, value))
                {
                    return;
                }

                _sysElectricVarList = value;
                OnPropertyChanged("SysElectricVarList");
            }
        }

        #endregion

        #region Métodos
        /// <summary>
        /// Setups the database path.
        /// </summary>
        public void SetupDbPath()
        {
            // The database folder is a fixed subfolder in the directory that holds the entry
            // executable. It is built by string concatenation with a backslash separator, so it
            // follows Windows path syntax.
            string location = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            Manager.ProcessSetupDbPath(location + @"\EWDriverEditorDb");

        }

        /// <summary>
        /// Loads the driver list async.
        /// </summary>
        public void LoadDriverListItemsAsync()
        {
            // Runs LoadDriverListItems on a new thread and returns at once. Threads created this
            // way are foreground threads, so the process stays alive until loading ends, and
            // nothing here waits for the thread.
            var thread = new Thread(LoadDriverListItems);
            thread.Start();
        }

        /// <summary>
        /// Loads the driver list.
        /// </summary>
        public void LoadDriverListItems()
        {
            // Fetches every driver from the manager and appends one row per driver to
            // MeterDriverSource. Rows are appended rather than replaced, so a second call adds the
            // same drivers again.
            var driverList = Manager.ProcessGetDriverList();

            foreach (var driverItem in driverList.DriverList)
            {
                PnlDriverListViewModel.MeterDriverSource.Add(CreateDriverRow(driverItem));
            }

            //Focus en el driver al que se venía de Plataforma
            Dispatcher.InvokeIfRequired(() =>
            {
                // This focus step is passed to Dispatcher.InvokeIfRequired at Normal priority only
                // after every row has been added, so the row for the pending id is already in the
                // list. The Dispatcher was captured in the constructor from the running
                // application, or from the current thread when there is none. _focusIdDriver is
                // cleared afterwards so a later reload does not refocus that driver.
                if (_focusIdDriver > 0)
                {
                    SetRowFocusById(_focusIdDriver);
                    _focusIdDriver = 0;
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Sets the row focus by identifier.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        public void SetRowFocusById(long idDriver)
        {
            // Set selected driver list item
            PnlDriverListViewModel.SetDriverListSelectedItem(idDriver);
        }

        /// <summary>
        /// Updates the driver list item.
        /// </summary>
        /// <param name="modelItem">The model item.</param>
        public void UpdateDriverListItem(DriverItem modelItem)
        {
            // The model driver is first turned into a new row by CreateDriverRow, and the list
            // panel updates its data from that row. A null driver is ignored.
            if (modelItem != null)
            {
                // Update the current driver list row
                PnlDriverListViewModel.UpdateDriverListData(CreateDriverRow(modelItem));
            }
        }

        /// <summary>
        /// Updates the driver list item.
        /// </summary>
        /// <param name="rowDriver">The row driver.</param>
        public void UpdateDriverListItem(RowDriverViewModel rowDriver)
        {
            // Used when a row is already built, as during import. A null row is ignored.
            if (rowDriver != null)
            {
                // Update the current driver list row
                PnlDriverListViewModel.UpdateDriverListData(rowDriver);
            }
        }

        /// <summary>
        /// Loads the data of the tree view in the current tab.
        /// </summary>
        public void LoadTreeViewData()
        {
            // With no selected list row there is nothing to load, and the current tree and panels
            // are left unchanged.
            if (PnlDriverListViewModel.MeterDriverSelectedItem == null)
            {
                return;
            }
            
            var driverIdToGet = PnlDriverListViewModel.MeterDriverSelectedItem.IdDriver;
            // The driver is reloaded from the manager by id instead of being taken from the row,
            // because a row holds only display fields.
            var driverData = Manager.ProcessGetDriverItem(driverIdToGet);
            if (driverData.DriverData != null)
            {
                // SelectedDriver is set before the tree is rebuilt and the general panel is shown.
                // Build, rollback, activate and the test tab then act on this driver.
                SelectedDriver = driverData.DriverData;
                InsertDriverTree(driverData.DriverData);
                SetPanelVisibility(PanelVisibility.General);
            }
            else
            {
                // A null DriverData is reported as a database error, and SelectedDriver and the
                // tree keep their previous contents.
                UserMessage.OperationError(Localization.Keys.Windows.Modbus.DriverEditorWindow.UserMessages.ErrorDatabase.Localize());
            }
        }

        /// <summary>
        /// Sets the tree view active node.
        /// </summary>
        /// <param name="driverNodePosition">The driver node to activate.</param>
        public void SetTreeViewActiveNode(DriverTreeNode driverNodePosition)
        {
            if (driverNodePosition == null)
            {
                return;
            }
            
            // Finds the view node whose NodeData matches the model node by family and id, and
            // makes it the tree's selected item. SingleOrDefault yields null when no node matches
            // and throws InvalidOperationException when more than one does. Families not listed in
            // the switch leave the selection unchanged.
            switch (driverNodePosition.GetNodeFamily())
            {
                case DriverTreeNode.NodeFamily.Root:
                    // The root always maps to the single General node, which InsertDriverTree adds
                    // with NodeId 0.
                    PnlDriverTreeViewModel.SelectedTreeItem = PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(n => n.NodeType == DriverItemFamilies.General);
                    break;
                case DriverTreeNode.NodeFamily.Configuration:
                    {
                        var config = (DriverConfiguration)driverNodePosition;
                        // Casting n.NodeData is valid here only because NodeType is checked first
                        // in the && chain. The same holds for the group, trend and variable
                        // lambdas.
                        PnlDriverTreeViewModel.SelectedTreeItem = PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(n => n.NodeType == DriverItemFamilies.Configuration && ((DriverConfiguration)n.NodeData).IdDrvConfig == config.IdDrvConfig);
                    }
                    break;
                case DriverTreeNode.NodeFamily.Group:
                    {
                        var group = (DriverGroup)driverNodePosition;
                        PnlDriverTreeViewModel.SelectedTreeItem = PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(n => n.NodeType == DriverItemFamilies.Group && ((DriverGroup)n.NodeData).IdDriverGroup == group.IdDriverGroup);
                    }
                    break;
                case DriverTreeNode.NodeFamily.Trend:
                    {
                        var trend = (DriverTrend)driverNodePosition;
                        PnlDriverTreeViewModel.SelectedTreeItem = PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(n => n.NodeType == DriverItemFamilies.Trend && ((DriverTrend)n.NodeData).IdDrvTrend == trend.IdDrvTrend);
                    }
                    break;
                case DriverTreeNode.NodeFamily.Variable:
                    {
                        var variable = (DriverVar)driverNodePosition;
                        // Variables are matched by their group id and name, not by an id of their
                        // own. Requiring NodeType Variable excludes Bitfield header nodes, which
                        // carry the same DriverVar object as data.
                        PnlDriverTreeViewModel.SelectedTreeItem = PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(n => n.NodeType == DriverItemFamilies.Variable && ((DriverVar)n.NodeData).IdDriverGroup == variable.IdDriverGroup && ((DriverVar)n.NodeData).Name == variable.Name);
                    }
                    break;

            }
        }

        /// <summary>
        /// Loads the system variable list.
        /// </summary>
        public void LoadSystemElectricVariableList()
        {
            // Replaces SysElectricVarList with the manager's system electric variable list, which
            // raises PropertyChanged for bound views.
            var sysVar = Manager.ProcessGetSystemElectricVariableList();
            SysElectricVarList = sysVar.SysVarLst;
        }

        /// <summary>
        /// Creates the driver row.
        /// </summary>
        /// <param name="modelItem">The model item.</param>
        /// <returns><see cref="RowDriverViewModel"/>.</returns>
        private static RowDriverViewModel CreateDriverRow(DriverItem modelItem)
        {
            // Copies only display fields. The type becomes the name of IdTypeLabel through
            // ToString, and the compile date is formatted as day-month-year with a 24-hour time.
            var tmpRow = new RowDriverViewModel()
            {
                IdDriver = modelItem.IdDriver,
                DriverName = modelItem.Name,
                DriverBrand = modelItem.Brand,
                DriverVersion = modelItem.Version,
                DriverType = modelItem.IdTypeLabel.ToString(),
                StatusCode = modelItem.DriverStatus,
                DriverCompileDate = modelItem.DriverDateFormatGet("dd-MM-yyyy HH:mm:ss"),
                DriverLock = modelItem.IsLocked
            };

            return tmpRow;
        }
        #endregion

        #region MetodosTreeView
        /// <summary>
        /// Inserts the driver tree.
        /// </summary>
        /// <param name="drv">The drv.</param>
        public void InsertDriverTree(DriverItem drv)
        {
            // Rebuilds the whole tree from scratch. Clearing first ensures no node from the
            // previously shown driver remains. Ids come from one counter shared across all levels,
            // so every node gets a unique id in depth-first order.
            PnlDriverTreeViewModel.TreeListSource.Clear();

            // the Driver item node is always with ID=0
            PnlDriverTreeViewModel.TreeListSource.Add(new TreeNodeViewModel
            {
                NodeName = drv.Name,
                NodeType = DriverItemFamilies.General,
                ParentId = 0,
                NodeId = 0,
                NodeData = drv
            });

            // parentDriverNode is the running id counter, not a parent id, and it is increased
            // before each node is added. Example: one configuration holding a group with two
            // variables and then an empty group gives root 0, configuration 1 (parent 0), group 2
            // (parent 1), variables 3 and 4 (parent 2), and group 5 (parent 1).
            int parentDriverNode = 0;

            // A driver with a null configuration list ends up with only the root node.
            if (drv.ConfigurationList != null)
            {
                // recorrer la lista de configurations
                foreach (var drvConfig in drv.ConfigurationList)
                {
                    // incremento el parent-ID
                    parentDriverNode++;

                    // Configurations sit directly under the root with ParentId 0, the root's fixed
                    // id.
                    PnlDriverTreeViewModel.TreeListSource.Add(
                        new TreeNodeViewModel
                        {
                            NodeName = drvConfig.Name,
                            NodeType = DriverItemFamilies.Configuration,
                            ParentId = 0,
                            NodeId = parentDriverNode,
                            NodeData = drvConfig
                        });
                    // The counter keeps moving as descendants are added, so the configuration's
                    // own id is saved here for its groups to use as ParentId.
                    var parentDriverConfigNode = parentDriverNode;

                    if (drvConfig.GroupList != null)
                    {
                        // recorrer la lista de grupos de la configuración
                        foreach (DriverGroup drvGroup in drvConfig.GroupList)
                        {
                            // incremento el parent-ID
                            parentDriverNode++;

                            PnlDriverTreeViewModel.TreeListSource.Add(
                                new TreeNodeViewModel
                                {
                                    NodeName = drvGroup.Name,
                                    NodeType = DriverItemFamilies.Group,
                                    ParentId = parentDriverConfigNode,
                                    NodeId = parentDriverNode,
                                    NodeData = drvGroup
                                });
                            // Saved for the same reason as the configuration id. Every direct
                            // child of this group, and every bitfield header, uses it as ParentId.
                            var parentDriverGroupNode = parentDriverNode;

                            // Groups of these five types show the variables of only one phase. The
                            // phase chosen for each type is applied in the variable loop below.
                            var isThreeGroupVarFamily = false;
                            switch (drvGroup.GroupType)
                            {
                                case GroupType.TensionRms:
                                case GroupType.CurrentRms:
                                case GroupType.Power:
                                case GroupType.PowerFactor:
                                case GroupType.AngleCos:
                                    isThreeGroupVarFamily = true;
                                    break;
                            }

                            // recorrer la lista de variables del grupo
                            if (drvGroup.VarList != null)
                            {
                                // Digital input and output groups use their own layout. Bitfield
                                // variables are bundled by register address under a header node,
                                // followed by multi-register and then single-register variables
                                // placed directly under the group.
                                if (drvGroup.GroupType == GroupType.DigitalInputs || drvGroup.GroupType == GroupType.DigitalOutputs)
                                {
                                    #region Digitales 

                                    // BITFIELD set
                                    var bitfieldVars = drvGroup.VarList.Where(v => v.VarFamily == VariableFamilyEnum.BitField)
                                                                      .GroupBy(v => v.Address);
                                    // DIG-Multirregistro
                                    var multiregDigVars = drvGroup.VarList.Where(v => v.VarFamily == VariableFamilyEnum.MultiRegister);

                                    // DIG-Mono-Register
                                    var monoRegisterVars = drvGroup.VarList.Where(v => v.VarFamily == VariableFamilyEnum.SimpleRegister);

                                    // GroupBy keeps the order in which each address first appears
                                    // in VarList, so headers appear in that order.
                                    foreach (var bitfieldVarGrp in bitfieldVars)
                                    {
                                        parentDriverNode++;

                                        if (bitfieldVarGrp != null && bitfieldVarGrp.Any())
                                        {
                                            // The header's NodeData is the first variable of its
                                            // address group. That DriverVar is therefore
                                            // referenced both by the header and by its own
                                            // variable node below, which AddDriverTreeNode and
                                            // RemoveDriverTreeNodeFast depend on.
                                            PnlDriverTreeViewModel.TreeListSource.Add(
                                                new TreeNodeViewModel
                                                {
                                                    NodeName = bitfieldVarGrp.ElementAt(0).GetBitfieldTreeNodeLabel(),
                                                    NodeType = DriverItemFamilies.Bitfield,
                                                    ParentId = parentDriverGroupNode,
                                                    NodeId = parentDriverNode,
                                                    NodeData = bitfieldVarGrp.ElementAt(0)
                                                });
                                            var parentBitfieldNode = parentDriverNode;

                                            // Bits under a header are ordered by DigitalPosition.
                                            // For example, positions 3, 0 and 1 at one address
                                            // appear as 0, 1, 3.
                                            foreach (var drvVarBitfield in bitfieldVarGrp.OrderBy(v => v.DigitalPosition))
                                            {
                                                parentDriverNode++;
                                                PnlDriverTreeViewModel.TreeListSource.Add(
                                                    new TreeNodeViewModel
                                                    {
                                                        NodeName = drvVarBitfield.GetDigitalTreeNodeLabel(),
                                                        NodeType = DriverItemFamilies.Variable,
                                                        ParentId = parentBitfieldNode,
                                                        NodeId = parentDriverNode,
                                                        NodeData = drvVarBitfield
                                                    });
                                            }
                                        }
                                    }

                                    // Multi-register variables keep their VarList order and hang
                                    // from the group node, after all bitfield headers.
                                    foreach (var drvVarMulti in multiregDigVars)
                                    {
                                        parentDriverNode++;
                                        PnlDriverTreeViewModel.TreeListSource.Add(
                                            new TreeNodeViewModel
                                            {
                                                NodeName = drvVarMulti.Label,
                                                NodeType = DriverItemFamilies.Variable,
                                                ParentId = parentDriverGroupNode,
                                                NodeId = parentDriverNode,
                                                NodeData = drvVarMulti
                                            });

                                    }

                                    // Single-register digital variables come last, also in VarList
                                    // order and directly under the group.
                                    foreach (var drvVarMono in monoRegisterVars)
                                    {
                                        parentDriverNode++;
                                        PnlDriverTreeViewModel.TreeListSource.Add(
                                            new TreeNodeViewModel
                                            {
                                                NodeName = drvVarMono.Label,
                                                NodeType = DriverItemFamilies.Variable,
                                                ParentId = parentDriverGroupNode,
                                                NodeId = parentDriverNode,
                                                NodeData = drvVarMono
                                            });

                                    }
                                    #endregion
                                }
                                else
                                {
                                    // Groups that are not digital leave out bitfield variables
                                    // entirely.
                                    var driverVarList = drvGroup.VarList.Where(v => v.VarFamily != VariableFamilyEnum.BitField);

                                    // Three group phase
                                    foreach (DriverVar drvVar in driverVarList)
                                    {
                                        // For example, a Power group gets nodes only for PhaseId 1
                                        // variables, PowerFactor only for PhaseId 2 and AngleCos
                                        // only for PhaseId 3. Skipped variables are dropped before
                                        // the counter moves, so they use up no ids.
                                        if (isThreeGroupVarFamily)
                                        {
                                            switch (drvGroup.GroupType)
                                            {
                                                case GroupType.TensionRms:
                                                case GroupType.CurrentRms:
                                                case GroupType.Power:
                                                    if (drvVar.PhaseId != 1)
                                                    {
                                                        continue;
                                                    }
                                                    break;
                                                case GroupType.PowerFactor:
                                                    if (drvVar.PhaseId != 2)
                                                    {
                                                        continue;
                                                    }
                                                    break;
                                                case GroupType.AngleCos:
                                                    if (drvVar.PhaseId != 3)
                                                    {
                                                        continue;
                                                    }
                                                    break;
                                            }
                                        }
                                        // Variables with a ClonedFromName get no node.
                                        // AddDriverTreeNode applies the same rule when one is
                                        // added later.
                                        if (string.IsNullOrEmpty(drvVar.ClonedFromName))
                                        {
                                            // incremento el parent-ID de la variable
                                            parentDriverNode++;

                                            PnlDriverTreeViewModel.TreeListSource.Add(
                                                new TreeNodeViewModel
                                                {
                                                    NodeName = drvVar.Label,
                                                    NodeType = DriverItemFamilies.Variable,
                                                    ParentId = parentDriverGroupNode,
                                                    NodeId = parentDriverNode,
                                                    NodeData = drvVar
                                                });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the tree view node and children.
        /// </summary>
        /// <param name="driverNode">The driver node.</param>
        public void RemoveTreeViewNodeAndChildren(DriverTreeNode driverNode)
        {
            // Finds the view node holding this model node by == and removes it with its whole
            // subtree. When the model node is not in the tree, nothing happens. FirstOrDefault
            // takes the first node in list order that holds the object, which for a bitfield's
            // first variable is its header.
            var viewNode = PnlDriverTreeViewModel.TreeListSource.FirstOrDefault(n => n.NodeData == driverNode);
            if (viewNode != null)
            {
                RemoveTreeViewNodeAndChildren(viewNode);
            }
        }

        /// <summary>
        /// Removes the tree view node and children.
        /// </summary>
        /// <param name="viewNode">The view node.</param>
        private void RemoveTreeViewNodeAndChildren(TreeNodeViewModel viewNode)
        {
            // The node is removed before its children are searched. Children are found by ParentId
            // equal to this NodeId, because view nodes keep no list of their children.
            RemoveTreeViewNode(viewNode);

            // ToList takes a snapshot because the recursive calls remove items from
            // TreeListSource, and removing while enumerating the live collection would throw.
            foreach (var viewNodeChildren in PnlDriverTreeViewModel.TreeListSource.Where(n => n.ParentId == viewNode.NodeId).ToList())
            {
                RemoveTreeViewNodeAndChildren(viewNodeChildren);
            }
        }

        /// <summary>
        /// Removes the tree view node.
        /// </summary>
        /// <param name="viewNode">The view node.</param>
        private void RemoveTreeViewNode(TreeNodeViewModel viewNode)
        {
            PnlDriverTreeViewModel.TreeListSource.Remove(viewNode);
        }

        /// <summary>
        /// Removes the driver tree nodes.
        /// </summary>
        public void RemoveDriverTreeNodeFast()
        {
            // Prunes, in one pass over a ToList snapshot, every node whose model data has Deleted
            // set. It does not follow ParentId, so a child stays in the tree unless its own data
            // is flagged Deleted.
            if (PnlDriverTreeViewModel.TreeListSource != null)
            {
                foreach (var treeNode in PnlDriverTreeViewModel.TreeListSource.ToList())
                {
                    if (treeNode.NodeData.Deleted)
                    {
                        if (treeNode.NodeType == DriverItemFamilies.Bitfield)
                        {
                            // A Bitfield header shares its DriverVar with a variable node. The
                            // header is kept, even when that variable is deleted, as long as
                            // GetSiblings for the variable returns more than one entry.
                            if (treeNode.NodeData is DriverVar bitfieldVar && bitfieldVar.GetSiblings().Count > 1)
                            {
                                continue;
                            }
                        }

                        PnlDriverTreeViewModel.TreeListSource.Remove(treeNode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the tree node.
        /// </summary>
        /// <param name="driverNode">The driver node.</param>
        public void AddDriverTreeNode(DriverTreeNode driverNode)
        {
            // First throws InvalidOperationException when the parent model node has no view node.
            // The parent therefore has to be in the tree before a child is added, which is why
            // children are added after their parent below.
            var parentViewNode = PnlDriverTreeViewModel.TreeListSource.First(n => n.NodeData == driverNode.Parent);

            // By default this is DriverItemFamilies.General!
            DriverItemFamilies driverFamily = DriverItemFamilies.General;

            // By default this is string.Empty!
            string nodeName = string.Empty;


            // By default the new node hangs under the parent's view node. Only the bitfield path
            // below can redirect it to a header node.
            int parentNodeId = parentViewNode.NodeId;
            // childNodes stays empty except for configurations and groups. Their children are
            // added recursively after the node itself, so each child can find its parent's view
            // node.
            var childNodes = new List<DriverTreeNode>();

            switch (driverNode.GetNodeFamily())
            {
                case DriverTreeNode.NodeFamily.Root:
                    driverFamily = DriverItemFamilies.General;
                    nodeName = ((DriverItem)driverNode).Name;
                    break;
                case DriverTreeNode.NodeFamily.Configuration:
                    driverFamily = DriverItemFamilies.Configuration;
                    nodeName = ((DriverConfiguration)driverNode).Name;
                    // The List constructor throws ArgumentNullException on null, so a
                    // configuration added here needs a non-null GroupList, and a group a non-null
                    // VarList.
                    childNodes = new List<DriverTreeNode>(((DriverConfiguration)driverNode).GroupList);
                    break;
                case DriverTreeNode.NodeFamily.Group:
                    driverFamily = DriverItemFamilies.Group;
                    nodeName = ((DriverGroup)driverNode).Name;
                    childNodes = new List<DriverTreeNode>(((DriverGroup)driverNode).VarList);
                    break;
                case DriverTreeNode.NodeFamily.Trend:
                    driverFamily = DriverItemFamilies.Trend;
                    nodeName = ((DriverTrend)driverNode).Name;
                    break;
                case DriverTreeNode.NodeFamily.Variable:
                    var drvVar = (DriverVar)driverNode;
                    // Cloned variables get no view node, which matches InsertDriverTree. Returning
                    // here also skips adding any children.
                    if (!string.IsNullOrEmpty(drvVar.ClonedFromName))
                    {
                        // No DriverFamily => not adding node
                        return;
                    }
                    
                    nodeName = drvVar.Label;
                    driverFamily = DriverItemFamilies.Variable;
                    
                    if (drvVar.VarFamily == VariableFamilyEnum.BitField)
                    {
                        // We look for the first bitfield sibling with the same address
                        var firstBitfieldVar = ((DriverGroup)drvVar.Parent).VarList.FirstOrDefault(v => v.VarFamily == VariableFamilyEnum.BitField && v.Address == drvVar.Address);
                        if (firstBitfieldVar != null)
                        {
                            // When the tree was built by InsertDriverTree, that first variable is
                            // held by a header that was added before its variable node, so
                            // FirstOrDefault finds the header and the bit goes under it. If the
                            // match is a plain variable node, the bit goes under that node's
                            // parent instead.
                            var bitFieldChainSiblingNode = PnlDriverTreeViewModel.TreeListSource.FirstOrDefault(n => n.NodeData == firstBitfieldVar);
                            if (bitFieldChainSiblingNode != null)
                            {
                                parentNodeId = bitFieldChainSiblingNode.NodeType == DriverItemFamilies.Bitfield ? bitFieldChainSiblingNode.NodeId : bitFieldChainSiblingNode.ParentId;
                            }
                            else
                            {
                                // No node exists yet for this address, so a header is created with
                                // the next free id, the largest NodeId plus one. It sits directly
                                // under the group, carries this variable as data and gets the
                                // fixed label text set on the variable.
                                var nodeId = PnlDriverTreeViewModel.TreeListSource.Max(n => n.NodeId) + 1;
                                ((DriverVar)driverNode).DigitalBitfieldLabel = "Bitfield";
                                
                                PnlDriverTreeViewModel.TreeListSource.Add(new TreeNodeViewModel
                                {
                                    NodeName = ((DriverVar)driverNode).GetBitfieldTreeNodeLabel(),
                                    NodeType = DriverItemFamilies.Bitfield,
                                    ParentId = parentViewNode.NodeId,
                                    NodeId = nodeId,
                                    NodeData = driverNode
                                });
                                parentNodeId = nodeId;
                            }
                            // Bits are labelled with GetDigitalTreeNodeLabel instead of Label, in
                            // the same way as InsertDriverTree.
                            nodeName = ((DriverVar)driverNode).GetDigitalTreeNodeLabel();
                        }
                    }
                    break;
                default:
                    driverFamily = DriverItemFamilies.General;
                    break;
            }

            // New ids are the largest existing NodeId plus one. For example, if ids reach 12 the
            // node gets 13, and after a new header with id 13 the bit gets 14.
            var viewNodeId = PnlDriverTreeViewModel.TreeListSource.Max(n => n.NodeId) + 1;
            
            PnlDriverTreeViewModel.TreeListSource.Add(new TreeNodeViewModel
            {
                NodeName = nodeName,
                NodeType = driverFamily,
                ParentId = parentNodeId,
                NodeId = viewNodeId,
                NodeData = driverNode
            });

            // Children are added depth-first, each through this same method, so their ids continue
            // from the largest id at that moment.
            foreach (var child in childNodes)
            {
                AddDriverTreeNode(child);
            }
        }
        #endregion

        #region DriverItem

        /// <summary>
        /// Saves the driver item.
        /// </summary>
        /// <param name="drvItem">The DRV item.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool SaveDriverItem(DriverItem drvItem, bool quietOkMesgMode = false)
        {
            // The status is set to WorkingVersion on the passed object before saving, so the
            // in-memory driver keeps that status even when the save fails.
            drvItem.DriverStatus = StatusCodeEnum.WorkingVersion;
            var saveResponse = Manager.ProcessSaveDriverItem(drvItem);
            // On success the list row is rebuilt from the saved driver. quietOkMesgMode hides only
            // the success message, while errors are always shown.
            if (saveResponse.Success)
            {
                UpdateDriverListItem(drvItem);
                if (!quietOkMesgMode)        
                {
                    // Shows the operation success message
                    UserMessage.OperationSuccess();
                }

                return true;
            }
            else
            {
                // The manager's notification is turned into text for the error message, and false
                // tells callers such as Autosave that nothing was stored.
                UserMessage.OperationError(UserMessage.GetMessage(saveResponse.Notify));
                return false;
            }
        }

        /// <summary>
        /// Controles the wheter there are changes to save in the current tab.
        /// </summary>
        public void CheckForSaveBeforeClose()
        {
            // Autosave
            if (PnlDriverTreeViewModel.SelectedTreeItem != null)
            {
                PnlDriverTreeViewModel.Autosave(PnlDriverTreeViewModel.SelectedTreeItem);
            }

            // A connected bridge is disconnected on a new thread that is not awaited, so this
            // method can return before the disconnection finishes.
            if (PnlDriverTestViewModel.PnlBridgeViewModel.IsConnected)
            {
                new Thread(() =>
                {
                    PnlDriverTestViewModel.PnlBridgeViewModel.BridgeDisconnection();
                }).Start();
            }
        }

        /// <summary>
        /// Autosaves the specified DRV item.
        /// </summary>
        /// <param name="drvItem">The DRV item.</param>
        /// <returns>System.Boolean.</returns>
        public bool Autosave(DriverItem drvItem)
        {
            // An autosave is a normal save with the success message suppressed. It still marks the
            // driver WorkingVersion and shows errors.
            return SaveDriverItem(drvItem, true);
        }

        /// <summary>
        /// Creates the new driver item.
        /// </summary>
        /// <param name="driverCreationPattern">The driver creation pattern.</param>
        /// <param name="driverName">The driver name.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool CreateNewDriverItem(DriverPatternType driverCreationPattern, string driverName)
        {
            // The driver is created for SystemApplicationType.Import. A response with non-null
            // DriverData counts as success, and the new row is added and then selected directly
            // through MeterDriverSelectedItem.
            var createRsp = Manager.ProcessCreateNewDriverItem(driverCreationPattern, driverName, SystemApplicationType.Import);
            if (createRsp.DriverData != null)
            {
                var newRow = CreateDriverRow(createRsp.DriverData);

                // Add the new item to the datasource
                PnlDriverListViewModel.MeterDriverSource.Add(newRow);

                // Set this new item as the selected one
                PnlDriverListViewModel.MeterDriverSelectedItem = newRow;

                UserMessage.OperationSuccess();
                return true;
            }

            // The error text comes from the response notification, and the list is left unchanged.
            UserMessage.OperationError(UserMessage.GetMessage(createRsp.Notify));
            return false;
        }

        /// <summary>
        /// Deletes the driver item.
        /// </summary>
        /// <param name="idDriver">The identifier driver.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool DeleteDriverItem(long idDriver)
        {
            // The XML side is handled first. InUse stops with a warning listing the modules, and
            // DeleteError stops with the error text. NotFound and Success both go on to delete the
            // driver from the editor database, so a driver without an XML file can still be
            // deleted.
            var xmlDeletionResult = DeleteXmlDriver(idDriver);
            switch (xmlDeletionResult.Key)
            {
                case XmlDriverDeletionRetCode.InUse:
                    var listaModulos = xmlDeletionResult.Value;
                    UserMessage.OperationWarning($"{DeleteWarningDriverInUse.Localize()}: {listaModulos}");
                    return false;
                    
                case XmlDriverDeletionRetCode.DeleteError:
                        UserMessage.OperationError(xmlDeletionResult.Value);
                    return false;
            }

            //Delete Driver
            var deleteRsp = Manager.ProcessDeleteDriverItem(idDriver);
            // The row is removed only after the database delete succeeds. SingleOrDefault throws
            // if two rows share the id, and a missing row is skipped.
            if (deleteRsp.Success)
            {
                RowDriverViewModel selectedItem = PnlDriverListViewModel.MeterDriverSource.SingleOrDefault(r => r.IdDriver == idDriver);
                if (selectedItem != null)
                {
                    PnlDriverListViewModel.MeterDriverSource.Remove(selectedItem);
                }

                UserMessage.OperationSuccess();
                return true;
            }

            UserMessage.OperationError(UserMessage.GetMessage(deleteRsp.Notify));
            return false;
        }

        /// <summary>
        /// Returns a code with a text: the comma-separated names of modules still using the driver
        /// for InUse, the error message for DeleteError, and empty text for NotFound and Success.
        /// </summary>
        private KeyValuePair<XmlDriverDeletionRetCode, string> DeleteXmlDriver(long idDriver)
        {
            // Driver Uso: mirar en installation que modulos aun tienen aplicado este driver por su identificador
            var assignedDriverModules = CurrentInstallation.AllModules.Where(m => m.DctDriverInfo != null && m.DctDriverInfo.IdDriver == idDriver.ToStringInvariantCulture());
            // Modules are matched by comparing their DctDriverInfo.IdDriver text with the id
            // converted by ToStringInvariantCulture, so id 42 matches the text 42. Modules without
            // DctDriverInfo are skipped. While any module matches, the file is not deleted.
            if (assignedDriverModules.Any())
            {
                var lstModulos = string.Join(", ", assignedDriverModules.Select(m => m.Name));
                return new KeyValuePair<XmlDriverDeletionRetCode, string>(XmlDriverDeletionRetCode.InUse, lstModulos);
            }
            
            //   Driver No uso: delete Xml file
            var deleteRsp = DriverDctManager.Instance.ProcessDeleteInstrument(idDriver);
            // A failed delete with an empty message counts as NotFound, and one with a message
            // counts as DeleteError.
            if (!deleteRsp.ReturnValue.Success)
            {
                if (string.IsNullOrEmpty(deleteRsp.ReturnValue.ErrMsg))
                {
                    return new KeyValuePair<XmlDriverDeletionRetCode, string>(XmlDriverDeletionRetCode.NotFound, string.Empty);
                }
                return new KeyValuePair<XmlDriverDeletionRetCode, string>(XmlDriverDeletionRetCode.DeleteError, deleteRsp.ReturnValue.ErrMsg);
            }
            return new KeyValuePair<XmlDriverDeletionRetCode, string>(XmlDriverDeletionRetCode.Success, string.Empty);
        }

        // Importa un DRV-Xml, rempla a so DB interna y actualiza la tabla de drivers
        /// <summary>
        /// Imports the XML driver item.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="errorMsgList">The error MSG list.</param>
        /// <param name="successMsgList">The success MSG list.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool ImportXmlDriverItem(string filePath, ref List<string> errorMsgList, ref List<string> successMsgList)
        {
            var dctFileList = new List<string>();
            dctFileList.Add(filePath);

            // Appends to the caller's lists instead of showing messages, so ImportXmlDriverItems
            // can report many files at once. Checks run in order: a general import error, then
            // editor errors, then whether any drivers came back. The first check that fails adds
            // one error line and returns false.
            var importResult = ImportDriverXmlHelper.ImportDriverXml(filePath);


            if (importResult.IsError)
            {
                // The DriverDctManager error text is preferred. Without one, the message is the
                // bare file name followed by a fixed import-error suffix.
                if (importResult.DriverDctManagerError != null)
                {
                    errorMsgList.Add(importResult.DriverDctManagerError.Text);
                }
                else
                {
                    errorMsgList.Add(Path.GetFileName(filePath) + " import error");
                }

                return false;
            }

            if (importResult.ModbusDriverEditorErrorLst != null)
            {
                // ModbusDriverEditor.ImportXmlDriverItem Error
                errorMsgList.Add(UserMessage.GetMessage(importResult.ModbusDriverEditorErrorLst));
                return false;
            }

            // Each returned driver either refreshes its existing row, matched by IdDriver, or is
            // appended as a new row. Null entries are skipped.
            if (importResult.DrvItemLst != null && importResult.DrvItemLst.Any())
            {
                long idDrvToSelect = 0;
                foreach (var newDriver in importResult.DrvItemLst)
                {
                    if (newDriver != null)
                    {
                        // Convert DrvModel to ViewModel
                        var newRow = CreateDriverRow(newDriver);

                        // If this driver exists, we update it
                        if (PnlDriverListViewModel.MeterDriverSource.Any(item => item.IdDriver == newRow.IdDriver))
                        {
                            UpdateDriverListItem(newRow);
                        }
                        else
                        {
                            // If the new driver is not in our list, we add it
                            PnlDriverListViewModel.MeterDriverSource.Add(newRow);

                        }

                        // We set the ID of the last imported driver to be selected
                        idDrvToSelect = newRow.IdDriver;
                    }
                }

                // Select imported driver if focus is set
                if (idDrvToSelect > 0)
                {
                    // Only the last imported driver with a positive id is selected. For example,
                    // importing drivers 7 and 9 selects 9, and an id of 0 leaves the selection
                    // alone.
                    PnlDriverListViewModel.SetDriverListSelectedItem(idDrvToSelect);
                }
                
                successMsgList.Add($"{Path.GetFileName(filePath)} {DriverCorrectlyImported}");
                return true;
            }
            else
            {
                // A null or empty driver list counts as an internal error for that file.
                errorMsgList.Add(Path.GetFileName(filePath) + " " + ErrorInternal.Localize());
                return false;
            }
        }

        /// <summary>
        /// Imports the XML driver items.
        /// </summary>
        /// <param name="fileList">The file list.</param>
        /// <returns><c>true</c> if any import succeeded, <c>false</c> otherwise.</returns>
        public bool ImportXmlDriverItems(IList<string> fileList)
        {
            // Blank paths are skipped. The |= keeps anySuccess true once any file imports, so one
            // success among failures still returns true. All errors are shown together, one per
            // line, and successes in a second message, so a mixed batch shows both.
            bool anySuccess = false;
            List<string> errList = new List<string>();
            List<string> okList = new List<string>();

            foreach (var filePath in fileList)
            {
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    anySuccess |= ImportXmlDriverItem(filePath, ref errList, ref okList);
                }
            }

            if (errList.Any())
            {
                UserMessage.OperationError(string.Join("\n", errList));
            }

            if (okList.Any())
            {
                UserMessage.OperationSuccess(string.Join("\n", okList));
            }

            return anySuccess;
        }

        /// <summary>
        /// Exports the XML driver item.
        /// </summary>
        /// <param name="driver">The driver.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns><c>true</c> if the export failed, <c>false</c> otherwise.</returns>
        public bool ExportXmlDriverItem(DriverItem driver, string filePath)
        {
            // Success is judged by a non-blank FilePath in the manager's response. This method
            // returns true when the export failed and false when it succeeded, so callers have to
            // treat true as the failure case.
            var exporRsp = Manager.ProcessExportXmlDriverItem(driver, filePath);

            if (string.IsNullOrWhiteSpace(exporRsp.FilePath))
            {
                UserMessage.OperationError(UserMessage.GetMessage(exporRsp.Notify));
                return true;
            }

            // Shows the operation success message
            UserMessage.OperationSuccess();
            return false;
        }

        public string CalculateXmlFileName(DriverItem driver)
        {
            // calculate file name
            var exporRsp = Manager.ProcessGetXmlFileName(driver);
            // Returns only the file name the manager computes for the driver. ActivateDriverItem
            // combines it with the temp folder.
            return exporRsp.FilePath;
        }

        /// <summary>
        /// Copies the driver item.
        /// </summary>
        /// <param name="driverSelectedRow">The driver selected row.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool CopyDriverItem(RowDriverViewModel driverSelectedRow)
        {
            // A null row returns false without showing a message.
            if (driverSelectedRow == null)
            {
                return false;
            }

            var copyName = driverSelectedRow.DriverName + " Copy";

            if (PnlDriverListViewModel.MeterDriverSource != null)
            {
                // Counts existing names that start with the copy name. For example, for Meter,
                // with Meter Copy and Meter Copy (2) present the count is 2 and the new name
                // becomes Meter Copy (3). With no match the name stays Meter Copy.
                var copiesCount = PnlDriverListViewModel.MeterDriverSource.Where(row => row.DriverName.StartsWith(copyName))
                                                                          .Count();
                if (copiesCount > 0)
                {
                    copyName += " (" + (copiesCount + 1) + ")";
                }
            }

            // Asks the manager for exactly one copy of the driver under the computed name.
            var copyRsp = Manager.ProcessCopyDriverItem(driverSelectedRow.IdDriver, copyName, 1u);
            if (copyRsp.Success && copyRsp.NewElements != null)
            {
                var newElement = copyRsp.NewElements.FirstOrDefault();
                if (newElement != null)
                {
                    // The root driver of the first returned element is the new driver. It is
                    // turned into a row, appended, and selected by its id.
                    var newDriver = newElement.GetAncestorRootNode();

                    // Convert DrvModel to ViewModel
                    var newRow = CreateDriverRow(newDriver);

                    // Add the new item to the datasource
                    PnlDriverListViewModel.MeterDriverSource.Add(newRow);

                    // Set this new item as the selected one
                    PnlDriverListViewModel.SetDriverListSelectedItem(newDriver.IdDriver);

                    UserMessage.OperationSuccess();
                    return true;
                }
            }

            // A failed response, a null NewElements, or an empty one all end here with the
            // response's notification text.
            UserMessage.OperationError(UserMessage.GetMessage(copyRsp.Notify));
            return false;
        }

        /// <summary>
        /// Edits the driver item.
        /// </summary>
        /// <param name="driverSelectedItem">The driver selected item.</param>
        public void EditDriverItem(RowDriverViewModel driverSelectedItem)
        {
            // The row argument is not used. Editing only switches to the tree tab through
            // SelectTreeViewTab.
            SelectTreeViewTab();
        }

        /// <summary>
        /// Builds the driver item async.
        /// </summary>
        public void BuildDriverItemAsync()
        {
            // Runs BuildDriverItem on a new thread and returns immediately. The progress bar and
            // tab state are changed from that thread.
            Thread thread = new Thread(BuildDriverItem);
            thread.Start();
        }

        /// <summary>
        /// Builds the driver item.
        /// </summary>
        public void BuildDriverItem()
        {
            // The progress bar is shown and the tabs disabled for the whole build.
            // ProgressBarSetText is passed as a callback, which the manager can call to refresh
            // the bar from DriverNotificator.
            ShowProgressBar();
            var driverCompilationRsp = Manager.ProcessBuildDriverItem(this.SelectedDriver, ProgressBarSetText);
            if (driverCompilationRsp.Success)
            {
                // On success the row and the tree are both rebuilt from SelectedDriver, so the
                // status and nodes show the built driver.
                this.UpdateDriverListItem(this.SelectedDriver);
                this.InsertDriverTree(this.SelectedDriver);

                UserMessage.OperationSuccess();
            }
            else
            {
                UserMessage.OperationError(UserMessage.GetMessage(driverCompilationRsp.Notify));
            }
            // HideProgressBar runs once the build call returns, whether Success was true or false.
            HideProgressBar();
        }

        /// <summary>
        /// Rollbacks the driver item.
        /// </summary>
        public void RollbackDriverItem()
        {
            // Requires a non-null SelectedDriver. On success the row and the tree show the driver
            // returned by the manager, but SelectedDriver itself is not replaced.
            var rollbackRsp = Manager.ProcessRollbackDriverItem(SelectedDriver.IdDriver);
            if (rollbackRsp.DriverData != null)
            {
                this.UpdateDriverListItem(rollbackRsp.DriverData);
                this.InsertDriverTree(rollbackRsp.DriverData);

                UserMessage.OperationSuccess();
            }
            else
            {
                UserMessage.OperationError(UserMessage.GetMessage(rollbackRsp.Notify));
            }
        }
        /// <summary>
        /// Activation is three steps that must succeed in order. First SelectedDriver's XML is
        /// exported to the temp folder under its computed name, then that file is imported offline
        /// through ToolDriverListImport, and then the driver is activated in the manager. A blank
        /// export path stops before the import, so a failed export never reaches activation.
        /// </summary>
        internal bool ActivateDriverItem()
        {
            string tempPath = Path.Combine(Path.GetTempPath(), CalculateXmlFileName(SelectedDriver));

            var tempExport = Manager.ProcessExportXmlDriverItem(SelectedDriver, tempPath);

            // A) activate ok: import into db driver
            // Si falla el export (por ejemplo porque esta abierto el XML), no procesar el import offline
            if( !string.IsNullOrWhiteSpace(tempExport.FilePath) && ToolDriverListImport(tempExport.FilePath))
            {
                var activate = Manager.ProcessActivateDriverItem(SelectedDriver);
                // The list row is refreshed with the new status only after activation succeeds.
                if (activate.Success)
                {
                    // Refresh DrvStatus in driverListTable for driver:
                    this.UpdateDriverListItem(SelectedDriver);
                    
                    UserMessage.OperationSuccess((string)DriverCorrectlyImported);
                    return true;
                }
            }

            // B) Activate Failed
            UserMessage.OperationError(UserMessage.GetMessage(tempExport.Notify));
            // Every failed step ends here and shows the message from the export response's
            // notification.
            return false;
        }
        // Hace solo importación offline FileDriver DCT a DB interna
        internal bool ToolDriverListImport(string filePath)
        {
            // Sends a one-file import request to DriverDctManager. The as cast gives null for any
            // other response type, which returns false without a message. Any entry in
            // DicErrorValidation means failure, and only the first entry's text is shown.
            var driverDctManager = DriverDctManager.Instance;
            var driverList = new List<string> { filePath };
            var response = driverDctManager.ProcessToken(TokenFactory.ImportCustomInstrumentsRequest(driverList, true, true)) as ImportCustomInstrumentsResponse;

            // There is an entry in the returned list (DicErrorValidation), so there has been an error in the import
            if (response != null)
            {
                if (response.DicErrorValidation.Any())
                {
                    UserMessage.OperationError(response.DicErrorValidation.FirstOrDefault().Value.Text);
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the element driver.
        /// </summary>
        /// <param name="drvElement">The DRV element.</param>
        /// <param name="newName">The new name.</param>
        /// <param name="copyNum">The copy number.</param>
        /// <param name="newParent">The new parent.</param>
        /// <param name="offsetAddress">The offset address.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool CopyElementDriver(DriverTreeNode drvElement, string newName = null, uint copyNum = 1, DriverTreeNode newParent = null, uint offsetAddress = 0)
        {
            // After a successful copy, the row is refreshed and the whole tree is rebuilt from the
            // copy's root driver. The first copied element then becomes the selected tree node.
            var copyRsp = Manager.ProcessCopyDriverElement(drvElement, newName, copyNum, newParent, offsetAddress);
            if (copyRsp.Success && copyRsp.NewElements != null)
            {
                var newElement = copyRsp.NewElements.FirstOrDefault();
                if (newElement != null)
                {
                    this.UpdateDriverListItem(newElement.GetAncestorRootNode());
                    this.InsertDriverTree(newElement.GetAncestorRootNode());
                    this.SetTreeViewActiveNode(newElement);
                    UserMessage.OperationSuccess();
                    return true;
                }
            }

            // The failure message adds newName in parentheses. A null name gives empty
            // parentheses, because C# concatenates null as an empty string.
            UserMessage.OperationError((string)CopyErrorFailure + " (" + newName + ")");
            return false;
        }

        /// <summary>
        /// Multies the delete element driver.
        /// </summary>
        /// <param name="treeViewElementList">The tree view element list.</param>
        public void MultiDeleteElementDriver(List<TreeNodeViewModel> treeViewElementList)
        {
            // Elements are deleted in descending GetNodeFamily order. The first failure shows its
            // message and returns at once, which skips the tree pruning, the row refresh and the
            // success message.
            foreach (var viewNode in treeViewElementList.OrderByDescending(n => n.NodeData.GetNodeFamily()))
            {
                var driverNode = viewNode.NodeData;
                var deleteCurrentNodeRsp = Manager.ProcessDeleteDriverElement(driverNode);
                if (!deleteCurrentNodeRsp.Success)
                {
                    UserMessage.OperationError(UserMessage.GetMessage(deleteCurrentNodeRsp.Notify));
                    return;
                }
            }

            // Instead of removing nodes one at a time, the tree is pruned of every node whose data
            // now has Deleted set.
            RemoveDriverTreeNodeFast();
            if (SelectedDriver != null)
            {
                UpdateDriverListItem(SelectedDriver);
            }
            UserMessage.OperationSuccess();
        }

        /// <summary>
        /// Creates the new element driver.
        /// </summary>
        /// <param name="parentElement">The parent element.</param>
        /// <param name="drvElementList">The DRV element list.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool CreateNewElementDriver(DriverTreeNode parentElement, List<DriverTreeNode> drvElementList)
        {
            // Null arguments return false without showing a message.
            if (drvElementList == null)
            {
                return false;
            }

            if (parentElement == null)
            {
                return false;
            }

            // Last throws InvalidOperationException on an empty list, so callers must pass at
            // least one element.
            var lastDriverNode = drvElementList.Last();
            foreach (var driverNode in drvElementList)
            {
                if (driverNode is DriverItem)
                {
                    // A DriverItem is a root and is created with no parent. Because parentElement
                    // itself is cleared, every element after it in the list is also created with a
                    // null parent.
                    parentElement = null;
                }

                // Parent is set before creation so AddDriverTreeNode can later find the parent's
                // view node through it.
                driverNode.Parent = parentElement;

                var createItemRsp = Manager.ProcessCreateDriverElement(parentElement, driverNode);

                if (createItemRsp.DriverElement != null)
                {
                    UpdateDriverListItem(createItemRsp.DriverElement.GetAncestorRootNode());
                    AddDriverTreeNode(createItemRsp.DriverElement);

                    // Message only after the last processed element
                    if (driverNode.Equals(lastDriverNode))
                    {
                        // Success is reported at the element that equals the last one. With
                        // duplicates, for example [A, B, A], the loop returns at the first A and
                        // never processes B.
                        UserMessage.OperationSuccess();
                        return true;
                    }
                    continue;
                }

                // The first failure stops the loop. Elements already created stay in the tree and
                // the list.
                UserMessage.OperationError(UserMessage.GetMessage(createItemRsp.Notify));
                return false;
            }

            // Reached only when the loop ends without any element equal to lastDriverNode
            // reporting success.
            UserMessage.OperationError(ErrorInternal.Localize());
            return false;
        }
        #endregion

        #region Tabs

        /// <summary>
        /// Selects the tree view tab.
        /// </summary>
        public void SelectTreeViewTab()
        {
            // Goes through the SelectedTab setter. Because the index is not 0, no autosave runs.
            SelectedTab = 1;
        }

        /// <summary>
        /// Selects the driver test tab.
        /// </summary>
        public void SelectDriverTestTab()
        {
            // Does nothing without a SelectedDriver. The test panel is initialised with the driver
            // before the tab switches, so it already has data when shown.
            if (SelectedDriver != null)
            {
                PnlDriverTestViewModel.InitPanelData(this.SelectedDriver);
                SelectedTab = 2;
            }
        }
        #endregion

        #region Panels


        /// <summary>
        /// Updates the panels visibility.
        /// </summary>
        /// <param name="selectedItemFamily">The selected item type.</param>
        public void UpdatePanelsVisibility(DriverItemFamilies selectedItemFamily)
        {
            // Variable and Bitfield nodes share the variable panel. Any family not listed leaves
            // the current panel visibility as it is.
            switch (selectedItemFamily)
            {
                case DriverItemFamilies.General:
                    SetPanelVisibility(PanelVisibility.General);
                    break;
                case DriverItemFamilies.Configuration:
                    SetPanelVisibility(PanelVisibility.Configuration);
                    break;
                case DriverItemFamilies.Group:
                    SetPanelVisibility(PanelVisibility.Group);
                    break;
                case DriverItemFamilies.Trend:
                    SetPanelVisibility(PanelVisibility.Trend);
                    break;
                case DriverItemFamilies.Variable:
                case DriverItemFamilies.Bitfield:
                    SetPanelVisibility(PanelVisibility.Variable);
                    break;
            }
        }

        /// <summary>
        /// Sets the panel visibility.
        /// </summary>
        /// <param name="id">The id.</param>
        public void SetPanelVisibility(PanelVisibility id)
        {
            // General panel
            PnlGeneralVisibility = (id == PanelVisibility.General) ? Visibility.Visible : Visibility.Collapsed;
            // Configuration panel
            PnlConfigVisibility = (id == PanelVisibility.Configuration) ? Visibility.Visible : Visibility.Collapsed;
            // Group panel
            PnlGroupVisibility = (id == PanelVisibility.Group) ? Visibility.Visible : Visibility.Collapsed;
            // Trend panel
            PnlTrendVisibility = (id == PanelVisibility.Trend) ? Visibility.Visible : Visibility.Collapsed;
            // Variable panel
            PnlVariableVisibility = (id == PanelVisibility.Variable) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the new driver panel.
        /// </summary>
        public void OpenNewDriverPanel()
        {
            // Only opens the expander. Calling it while it is already open changes nothing, and
            // nothing here closes it.
            if (!PnlDriverListViewModel.PnlNewDriverViewModel.ExpanderIsOpen)
            {
                PnlDriverListViewModel.PnlNewDriverViewModel.ExpanderIsOpen = true;
            }
        }

        /// <summary>
        /// Initializes the panel data.
        /// </summary>
        /// <param name="selectedNodeItem">The base data.</param>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            // Nodes without data are ignored, so the currently shown panel keeps its previous
            // content.
            if (selectedNodeItem == null || selectedNodeItem.NodeData == null)
            {
                return;
            }

            // Routes by the runtime type of NodeData to the matching panel. A type not listed here
            // initialises no panel.
            if (selectedNodeItem.NodeData is DriverItem)
            {
                PnlGeneralViewModel.InitPanelData(selectedNodeItem);
            }
            else if (selectedNodeItem.NodeData is DriverConfiguration)
            {
                PnlConfigViewModel.InitPanelData(selectedNodeItem);
            }
            else if (selectedNodeItem.NodeData is DriverGroup)
            {
                PnlGroupViewModel.InitPanelData(selectedNodeItem);
            }
            else if (selectedNodeItem.NodeData is DriverVar)
            {
                PnlVariableViewModel.InitPanelData(selectedNodeItem);
            }
            else if (selectedNodeItem.NodeData is DriverTrend)
            {
                PnlTrendViewModel.InitPanelData(selectedNodeItem);
            }
        }
        #endregion

        #region Tool

        /// <summary>
        /// Gets the port parameters list.
        /// </summary>
        /// <param name="paramList">The parameter list.</param>
        /// <returns>IEnumerable&lt;PanelInputItem&gt;.</returns>
        public IEnumerable<PanelInputItem> GetPortParametersList(string paramList)
        {
            // Parses a comma-separated list into checkable items numbered from 0. For example,
            // 9600,*19200,38400 gives 9600 (Id 0), 19200 (Id 1, checked) and 38400 (Id 2). A null
            // list yields no items.
            if (paramList != null)
            {
                var split = System.Text.RegularExpressions.Regex.Split(paramList, ",");
                int index = 0;
                foreach (var s in split)
                {
                    var key = s;
                    var isSelected = false;
                    // An entry containing an asterisk is marked checked and loses its first
                    // character, so *19200 becomes 19200.
                    if (key.IndexOf("*") >= 0)
                    {
                        isSelected = true;
                        key = key.Substring(1);
                    }
                    // Because of yield return, splitting happens only when the result is
                    // enumerated, and each enumeration creates new items with Ids starting again
                    // at 0.
                    yield return new PanelInputItem { Key = key, Id = index++, Label = key, IsChecked = isSelected };
                }
            }
        }

        /// <summary>
        /// Gets the port parameters string list.
        /// </summary>
        /// <param name="checkList">The check list.</param>
        /// <param name="selectedItem">The selected item.</param>
        /// <returns>System.String.</returns>
        public string GetPortParametersStringList(IEnumerable<PanelInputItem> checkList, PanelInputItem selectedItem)
        {
            // Builds the inverse of GetPortParametersList from checked items only, and marks the
            // selected one with an asterisk. For example, with 9600 and 19200 checked and 19200
            // selected, the result is 9600,*19200.
            string strOut = "";
            foreach (var i in checkList.Where(c => c.IsChecked))
            {
                strOut += ",";
                if (selectedItem != null && i.Key == selectedItem.Key)
                {
                    strOut += "*";
                }
                strOut += i.Key;
            }

            if (strOut.Length > 0)
            {
                // Each item adds a leading comma, so the first comma is removed here. With nothing
                // checked the result is an empty string.
                strOut = strOut.Substring(1);
            }
            return strOut;
        }

        /// <summary>
        /// Gets the driver language type.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>FentatiaDriverLanguageType.</returns>
        public FentatiaDriverLanguageType GetDriverLanguageType(string columnName)
        {
            // Resolves a language from a column name through the DriverLanguages singleton.
            return DriverLanguages.Instance.GetDriverLanguage(columnName);
        }

        /// <summary>
        /// Gets the driver installation language.
        /// </summary>
        /// <returns>FentatiaDriverLanguageType.</returns>
        public FentatiaDriverLanguageType GetDriverInstallationLanguage()
        {
            // Uses the system language from the configuration template settings as the key for the
            // same lookup.
            return DriverLanguages.Instance.GetDriverLanguage(FENTATIA.ObjectModel.ConfigurationSettings.ConfigurationSettingsModel.Instance.TemplateSettings.SystemLanguage.Value);
        }
        #endregion

        #region Compilation

        /// <summary>
        /// Shows the progress bar.
        /// </summary>
        public void ShowProgressBar()
        {
            // Paired with HideProgressBar. Disabling the tab control here keeps the user from
            // switching tabs during a build.
            ProgressBarVisibility = Visibility.Visible;
            TabControlEnabling = false;
        }

        /// <summary>
        /// Hides the progress bar.
        /// </summary>
        public void HideProgressBar()
        {
            ProgressBarVisibility = Visibility.Collapsed;
            TabControlEnabling = true;
        }
        /// <summary>
        /// Progresses the bar set text.
        /// </summary>
        public void ProgressBarSetText()
        {
            // Builds the bar text from DriverNotificator state. For example, with tokens Cfg1 and
            // GroupA at 40 percent the text is the in-progress text, then Cfg1 with the
            // configuration text, a dash, GroupA with the group text, and (40%) at the end.
            string builderInfoConfigurationText = BuildInfoInProgress.Localize();
            string progressText = string.Empty;
            string progressConfigurationText = string.Empty;
            string progressGroupText = string.Empty;

            if ((DriverNotificator.Instance.ProgressToken != null))
            {
                // Token 0 names the configuration and token 1 the group. Each part is added only
                // when its token exists and is not empty.
                if (DriverNotificator.Instance.ProgressToken.Length != 0 && !string.IsNullOrEmpty(DriverNotificator.Instance.ProgressToken[0]))
                {
                    progressConfigurationText = DriverNotificator.Instance.ProgressToken[0] + ": " + (string)BuildInfoInProgressConfiguration;
                }
                if (DriverNotificator.Instance.ProgressToken.Length > 1 && !string.IsNullOrEmpty(DriverNotificator.Instance.ProgressToken[1]))
                {
                    progressGroupText = DriverNotificator.Instance.ProgressToken[1] + ": " + (string)BuildInfoInProgressGroup;
                }

                // The dash separator appears only when a group part exists. Without any token
                // text, the bar shows just the in-progress text and the percentage.
                progressText = progressConfigurationText + (!string.IsNullOrEmpty(progressGroupText) ? " - " + progressGroupText : "");
            }

            ProgressBarViewModel.Percentage = DriverNotificator.Instance.ProgressPercentage;
            var progressPercentage = DriverNotificator.Instance.ProgressPercentage.ToString() + "%";
            // Percentage is copied unchanged to the bar, and the same value is written into the
            // text with a percent sign.
            ProgressBarViewModel.ProgressBarText = builderInfoConfigurationText + " " + progressText + " (" + progressPercentage + ")";
        }
        #endregion
    }
}
