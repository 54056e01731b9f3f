using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.ModuleDiscovery;
using FENTATIA.UI.Reports;

using FENTATIA.UI.Extensions;
using FENTATIA.UI.Tasks.ModulesDiscovery;

using FENTATIA.Model.Utilities;
using IModule = FENTATIA.Model.Interfaces.IModule;
using INetwork = FENTATIA.Model.Interfaces.INetwork;
namespace FENTATIA.UI.Controls.ModuleDiscovery.Commands
{
    /// <summary>
    /// Builds one report row per discovered item and opens a print preview of the found-modules
    /// report.
    /// </summary>
    public class ShowReportCommand : ICommand
    {
        private readonly UcModuleDiscoveryViewModel _moduleDiscoveryViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Called when can change event.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_moduleDiscoveryViewModel == null)
            {
                return false;
            }

            // Needs no running work and at least one discovered row.
            return _moduleDiscoveryViewModel.IsNotWorking && _moduleDiscoveryViewModel.DiscoveredItems.Count > 0;
        }

        public ShowReportCommand(UcModuleDiscoveryViewModel moduleDiscoveryViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleDiscoveryViewModel = moduleDiscoveryViewModel;

            _moduleDiscoveryViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// When the running state of the task changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking triggers a re-query.
            if (e.PropertyName.Equals(PropNameHelper.GetPropertyName(() => (this._moduleDiscoveryViewModel.IsWorking))))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (this.CanExecuteChanged != null)
                    {
                        this.CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // get the list that will be shown in the report
            List<ReportDiscoveryModules> lstReportModules = new List<ReportDiscoveryModules>();
            // Every discovered row is included, whatever the current filter or row action.
            foreach (DiscoveredItemViewModel module in _moduleDiscoveryViewModel.DiscoveredItems)
            {
                // Family is filled with the part number, the same value as PartNumber.
                ReportDiscoveryModules reportModule = new ReportDiscoveryModules()
                {
                    Name = module.Name,
                    FwRevision = module.FwRevision,
                    IsSubMaster = module.IsSubmaster,
                    PartNumber = module.PartNumber,
                    Family = module.PartNumber,
                    NetworkName = GetNetworkName(module),
                    ModuleMaxFwRevisionInTool = module.ModuleMaxFwRevisionInTool,
                    ModuleSinAddress = module.Sin.ToString()
                };
                lstReportModules.Add(reportModule);
            }

            XtrReportFoundModules xtrModRep = new XtrReportFoundModules(lstReportModules);
            
            // The preview is opened with no owner passed.
            PrintHelper.ShowPrintPreview(null, xtrModRep);
        }

        /// <summary>
        /// Gets the full name of the network
        /// </summary>
        private string GetNetworkName(DiscoveredItemViewModel row)
        {
            // The name stays empty when the row has no model, when its id is negative, or when the
            // id does not resolve to a module. It also stays empty when the module has no network.
            string networkName = string.Empty;

            if (row.IsSubmaster)
            {
                // Submaster rows are looked up by SubMasterId. The add commands set it once the
                // submaster is inserted.
                if (row.SubMasterModel != null && row.SubMasterModel.SubMasterId >= 0)
                {
                    // Ids below zero are skipped without a lookup.
                    IModule subM = CurrInstallation[row.SubMasterModel.SubMasterId] as IModule;
                    if (subM != null)
                    {
                        INetwork netFather = CurrInstallation.NetRepos.GetNetwork(subM);
                        if (netFather != null)
                        {
                            networkName = netFather.Name.LocalizeNetwork();
                        }
                    }
                }
            }
            else
            {
                // Plain rows are looked up by ModuleId, which the add commands set from the
                // inserted module's UId.
                if (row.ModuleModel != null && row.ModuleModel.ModuleId >= 0)
                {
                    IModule module = CurrInstallation[row.ModuleModel.ModuleId] as IModule;
                    if (module != null)
                    {
                        INetwork auxNetFather = CurrInstallation.NetRepos.GetNetwork(module);
                        if (auxNetFather != null)
                        {
                            networkName = auxNetFather.Name.LocalizeNetwork();
                        }
                    }
                }
            }

            return networkName;
        }

        /// <summary>
        /// Gets the installation.
        /// </summary>
        /// <value>
        /// The curr installation.
        /// </value>
        private static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }
    }
}
