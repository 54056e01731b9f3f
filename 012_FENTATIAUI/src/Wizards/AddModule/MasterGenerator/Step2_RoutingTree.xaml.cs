/*
 * Wizard page that shows and saves the routing tree of the submaster being added. On show it binds
 * the header and grid to the shared AddMasterGeneratorViewModel and fills the tree control's
 * ObservableCollection with one row per node. A module the installation already knows gets the
 * full tree from RouteManager; any other module gets a single root row. On hide it detaches the
 * bindings and, only for a known module, sends a start-edit, set-tree and stop-edit-with-save
 * token sequence built from the rows. The data flows from RouteManager into
 * MasterGeneratorWirelessRoutingViewModel rows and back into NodeListItem lists.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;


namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    /// <summary>
    /// Interaction logic for Step2_RoutingTree.xaml
    /// </summary>
    public partial class Step2_RoutingTree : WizardStepPage
    {
        /// <summary>
        /// Set from the constructor argument.
        /// </summary>
        private string CurrentPartNumbersEnum { get; set; }
        private DescriptiveInformationHelper DescriptionHelper => DescriptiveInformationHelper.GetInstance();
        /// <summary>
        /// Direct cast: this page throws InvalidCastException if the wizard's view model is of
        /// another type.
        /// </summary>
        private AddMasterGeneratorViewModel WizardViewModel => (AddMasterGeneratorViewModel)IWizardViewModel;

        public Step2_RoutingTree(string partNumbersEnum)
        {
            InitializeComponent();
            // Replaced by the localized key in LocalizeComponent at the end of the constructor.
            UIStepName                                  = new BaseStringKey("Routing tree");
            IsCollapsable                               = false;
            // The network combo is shown but kept read-only; the wizard view model also reports
            // EnableComboNetwork as false.
            uwpModuleHead.cmbNetwork.Visibility         = Visibility.Visible;
            uwpModuleHead.cmbNetwork.IsEnabled          = false;
            CurrentPartNumbersEnum = partNumbersEnum;

            LocalizeComponent();
        }

        #region UI Response Methods
        /// <summary>
        /// The tree is filled before its ItemsSource is assigned. The last step passes the module
        /// to the wizard through a custom action.
        /// </summary>
        protected override void OnBeforeShow()
        {
            grdMain.DataContext = WizardViewModel;
            uwpModuleHead.DataContext = WizardViewModel;
            uwpModuleHead.Module = WizardViewModel.Module;
            SetupComboWorkModes();
            PopulateTreeView();
            uwpWirelessModuleTreeView.treeViewRouting.ItemsSource = uwpWirelessModuleTreeView.ObsRoutingViewModel;
            IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
        }

        /// <summary>
        /// Rebuilds the rows from scratch on each show, so rows left from an earlier visit never
        /// accumulate.
        /// </summary>
        private void PopulateTreeView()
        {
            uwpWirelessModuleTreeView.ObsRoutingViewModel.Clear();

            if(WizardViewModel.Module != null)
            {
                // Known module: request the tree as a flat list from RouteManager. Each node
                // becomes a row only if its id resolves to an IModule in the installation; other
                // nodes are skipped.
                if(Installation[WizardViewModel.Module.UId] != null)
                {
                    var routeManager = RouteManager.Instance;
                    var token = routeManager.ProcessToken(TokenFactory.GetTreeAsListRequest(WizardViewModel.Module.UId));
                    // `as` leaves resToken null when the response is of another type.
                    var resToken = token as GetTreeAsListResponse;
                    foreach (NodeListItem node in resToken.NodesList)
                    {
                        var module = FENTATIA.Model.Installation.Installation.GetInstance()[node.NodeId] as IModule;
                        if (module != null)
                        {
                            MasterGeneratorWirelessRoutingViewModel wirelesMastervm = new MasterGeneratorWirelessRoutingViewModel();
                            wirelesMastervm.UId = node.NodeId;
                            wirelesMastervm.ProviderId = node.ParentId;
                            wirelesMastervm.PartNumber = module.PartNumber.ToUserString();
                            wirelesMastervm.Name = module.Name;
                            wirelesMastervm.ImagePath = module.Informations.ImageFileInfo.FullName;
                            wirelesMastervm.Sin = module.FormattedSin;
                            wirelesMastervm.PartNumberEnum = module.PartNumber;
                            wirelesMastervm.Location = module.CurrentLocation.Name;

                            uwpWirelessModuleTreeView.ObsRoutingViewModel.Add(wirelesMastervm);

                        }
                    }
                }else
                {
                        // Module not yet in the installation: a single root row, with ProviderId
                        // -1 and its location taken from the wizard's SelectedLocation.
                        MasterGeneratorWirelessRoutingViewModel wirelesMastervm = new MasterGeneratorWirelessRoutingViewModel();
                        wirelesMastervm.UId             = WizardViewModel.Module.UId;
                        wirelesMastervm.ProviderId      = -1;
                        wirelesMastervm.PartNumber      = WizardViewModel.Module.PartNumber.ToUserString();
                        wirelesMastervm.Name            = WizardViewModel.Module.Name;
                        wirelesMastervm.ImagePath       = WizardViewModel.Module.Informations.ImageFileInfo.FullName;
                        wirelesMastervm.Sin             = WizardViewModel.Module.FormattedSin;
                        wirelesMastervm.PartNumberEnum  = WizardViewModel.Module.PartNumber;
                        wirelesMastervm.Location        = WizardViewModel.SelectedLocation.Name;

                    uwpWirelessModuleTreeView.ObsRoutingViewModel.Add(wirelesMastervm);
                }
                    
            }

        }

        /// <summary>
        /// Detaches the tree source and header context first, then saves the tree only when the
        /// module already exists in the installation. The edit is bracketed by StartEditRequest and
        /// StopEditRequest with Save, and SetTreeAsListRequest sends the rebuilt list in between.
        /// </summary>
        protected override void OnBeforeHide()
        {
            uwpWirelessModuleTreeView.treeViewRouting.ItemsSource = null;
            uwpModuleHead.DataContext = null;
            if (Installation[WizardViewModel.Module.UId] != null)
            {
                var routeManager = RouteManager.Instance;
                routeManager.ProcessToken(TokenFactory.StartEditRequest(WizardViewModel.Module.UId));
                List<NodeListItem> nodeList = new List<NodeListItem>();

                nodeList.Clear();
                foreach (MasterGeneratorWirelessRoutingViewModel wirelessMasterVm in uwpWirelessModuleTreeView.ObsRoutingViewModel)
                {
                    if (wirelessMasterVm.PartNumberEnum == "SH2WBU230"|| wirelessMasterVm.PartNumberEnum == "SH2WBU230N")
                    {
                        NodeListItem nodeitem = new NodeListItem();
                        nodeitem.NodeId = wirelessMasterVm.UId;
                        nodeitem.ParentId = wirelessMasterVm.ProviderId;
                        nodeitem.NodeType = NodeTypes.Master;
                    }else { 

                        NodeListItem nodeitem = new NodeListItem();
                        nodeitem.NodeId = wirelessMasterVm.UId;
                        nodeitem.ParentId = wirelessMasterVm.ProviderId;

                    // Rows here become Input nodes when their part number is wireless-routable and
                    // Output nodes otherwise, keeping the row's id and parent.
                    nodeitem.NodeType = wirelessMasterVm.PartNumberEnum.IsWirelessModuleRoutable() ? NodeTypes.Input : NodeTypes.Output;
                    nodeList.Add(nodeitem);
                    }
                }

                routeManager.ProcessToken(TokenFactory.SetTreeAsListRequest(WizardViewModel.Module.UId, nodeList));
                routeManager.ProcessToken(TokenFactory.StopEditRequest(WizardViewModel.Module.UId, StopEditRequest.StopStrategies.Save));
            }
        }
   
        #endregion 

        /// <summary>
        /// Replaces the plain step name with the localized routing-tree label.
        /// </summary>
        private void LocalizeComponent()
        {
            UIStepName = UILabels.RoutingTree.ToLocalizationKey();
            
        }

        #region SetupMethod

        private void SetupComboWorkModes()
        {
            var allItems = UIUtils.GetItems_SubMasterModes();
            var targetItems = new List<ComboBoxItem>();
            // The first two items are copied into targetItems only when there are more than two.
            if (allItems.Count > 2)
            {
                targetItems.Add(allItems[0]);
                targetItems.Add(allItems[1]);
            }

        }
        #endregion
    }
}
