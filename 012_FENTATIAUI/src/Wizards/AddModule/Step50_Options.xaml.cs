/*
 * Properties step of the add-module wizard. Before the page is shown, it picks one header control
 * by the module's kind, binds that header and the main grid to the wizard view model, loads the
 * module's property editors, and sends the module info to the wizard. The kinds are checked in a
 * fixed order: Modbus virtual module, DCT driver, Simple Dupline, WiDupline, LoRa. Any other
 * module gets the generic header. For WiDupline modules it also finds the editor for the wireless
 * property, works out the parent id from the routing tree, and keeps that editor in step with the
 * network combo box. OnBeforeHide removes the combo handler, clears data contexts, updates signal
 * visibility for the chosen network and resets the editors.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options.WirelessModule.EditorActions;
using FENTATIA.UI.Common;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Helpers;
using Installation = FENTATIA.Model.Installation.Installation;
using RouteManager = FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.RouteManager;
using TokenFactory = FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TokenFactory;

namespace FENTATIA.UI.Wizards.AddModule
{
    /// <summary>
    /// Lógica de interacción para Step50_Options.xaml
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses" )]
	public partial class Step50_Options : WizardStepPage
	{
        #region Attributes
		/// <summary>
		/// Editor bound to the wireless module's WirelessProperty. SetupWirelessModule sets it, and
		/// the network selection handler uses it. It is null when no editor matches.
		/// </summary>
		private IEditor _wirelessEditor;
        #endregion

		#region Constructor

        public Step50_Options( )
		{
			InitializeComponent();
            IPageViewModel  =  new BaseWizardPageViewModel();
			UIStepName = UILabels.Properties.ToLocalizationKey();            
			IsCollapsable = false;
		}
		#endregion

		#region Properties
		#region WizardViewModel

		/// <summary>
		/// The step expects to be hosted by the add-module wizard; any other wizard view model
		/// makes this cast throw InvalidCastException.
		/// </summary>
		private AddModuleViewModel WizardViewModel
		{
			get { return (AddModuleViewModel)IWizardViewModel; }
		}
		#endregion
		#endregion

		#region Methods
		#region IStepPage

		protected override void OnBeforeShow()
		{
		    WizardViewModel.IsMultiAddClicked = false;
            // All headers start hidden so that only the one chosen below ends up visible.
            uwpModuleHead.Visibility = uwpModuleSimpleDupHeader.Visibility = uwpModuleLoRaHeader.Visibility =
                uwpModuleModbusRTUHeader.Visibility = uwpModuleModbusTcpIpMasterHeader.Visibility = uwpModuleHeadWireless.Visibility =
                Visibility.Collapsed;
			grdMain.Visibility = Visibility.Visible;
            uwpProperties.Visibility = Visibility.Visible;

            uwpModuleHeadWireless.Visibility = uwpModuleModbusTcpIpMasterHeader.Visibility = uwpModuleModbusRTUHeader.Visibility =
                uwpModuleHead.Visibility = Visibility.Collapsed;

		    // The order of these checks matters: a module that passes several of them gets the
		    // header of the first one it passes.
		    if (WizardViewModel.Module.PartNumber.IsVModuleModbus())
		    {
                uwpModuleModbusTcpIpMasterHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleModbusTcpIpMasterHeader.DataContext = WizardViewModel;
		        uwpProperties.EditProperties(WizardViewModel.Module.Properties);
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
                return;
			}

            if (WizardViewModel.Module.IsDriverDct() ||
                WizardViewModel.Module.PartNumber.IsOldDriverDctRtu())
            {
			    uwpModuleModbusRTUHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
			    uwpModuleModbusRTUHeader.DataContext = WizardViewModel;
			    uwpProperties.EditProperties(WizardViewModel.Module.Properties);
			    IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
			    return;
			}

            if (WizardViewModel.Module.NetFamily == NetworkFamilies.SimpleDupline)
            {
                uwpModuleSimpleDupHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleSimpleDupHeader.DataContext = WizardViewModel;
                uwpProperties.EditProperties(WizardViewModel.Module.Properties);
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
                return;
            }

            if (WizardViewModel.Module.NetFamily == NetworkFamilies.WiDupline)
            {
                uwpModuleHeadWireless.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleHeadWireless.DataContext = WizardViewModel;
                // Only this branch keeps the returned editors, because SetupWirelessModule
                // searches them for the wireless property's editor.
                var editors = uwpProperties.EditProperties(WizardViewModel.Module.Properties);
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
                SetupWirelessModule(editors);
				return;
			}

		    if (WizardViewModel.Module.NetFamily == NetworkFamilies.LoRa)
		    {
                uwpModuleLoRaHeader.Visibility = Visibility.Visible;
                grdMain.DataContext = WizardViewModel;
                uwpModuleLoRaHeader.DataContext = WizardViewModel;
                grdMain.DataContext = WizardViewModel;
                // LoRa and generic modules also get editors for their AvailableOptions, loaded
                // after the regular properties.
                uwpProperties.EditProperties(WizardViewModel.Module.Properties);
                uwpProperties.EditProperties(WizardViewModel.Module.AvailableOptions);
                IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
                return;
            }
            //Generic component
		    uwpModuleHead.Visibility = Visibility.Visible;
		    uwpModuleHead.DataContext = WizardViewModel;
		    uwpModuleHead.Module = WizardViewModel.Module;
            grdMain.DataContext = WizardViewModel;
            uwpProperties.EditProperties(WizardViewModel.Module.Properties);
            uwpProperties.EditProperties(WizardViewModel.Module.AvailableOptions);
            IWizardViewModel.CustomActionNotify(new ActionSetModuleInfo(WizardViewModel.Module));
	        
		}

		private void SetupWirelessModule(IEnumerable<IEditor> editors)
		{
			// Modules that are not IWiDuplineBase skip all wireless setup.
			var wirelessModule = WizardViewModel.Module as IWiDuplineBase;

			if (wirelessModule != null)
			{
				_wirelessEditor = editors.FirstOrDefault(e => e.BoundElement == wirelessModule.WirelessProperty);
				// Submaster of the network chosen in the wizard. Its UId is used to request the
				// routing tree, and its OwnedNetwork decides whether the parent is replaced below.
				var submaster = Installation.NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster;

				// When no parent id is known yet, it is taken as the ParentId of this module's
				// node in the submaster's routing tree. If the module is not in the tree, the id
				// stays unset.
				if (!WizardViewModel.WirelessParentId.HasValue)
				{
					#region Get Wireless ParentId

					// get parent Id when we edit the wirelessmodule
					var mId = submaster.UId;

					var tree = (RouteManager.Instance.ProcessToken(TokenFactory.GetTreeAsListRequest(mId))
						as Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses.GetTreeAsListResponse);

					var lstTree = tree.NodesList.Where(r => r.NodeId == WizardViewModel.Module.UId).ToList();
					if (lstTree.Any())
									WizardViewModel.WirelessParentId = lstTree[0].ParentId;
					
					#endregion
				}


							// A wireless module placed on a network other than the submaster's own
							// network gets that network's submaster as its parent, replacing any
							// id found above.
							if (WizardViewModel.Module.PartNumber.IsWirelessModule() && WizardViewModel.SelectedNetwork != submaster.OwnedNetwork)
							{
								// colocamos de padre
								WizardViewModel.WirelessParentId = Installation.GetInstance().NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
							}

	
				if (_wirelessEditor != null)
				{
					// Sends the editor the network currently shown in the combo box and this
					// module's id, then passes it the wizard view model.
					_wirelessEditor.Execute(new UserChangeAttachedNetwork
												{
													SelectedNetwork = (string)uwpModuleHeadWireless.cmbNetwork.SelectedValue,
													CurrentModuleId = WizardViewModel.Module.UId
												});
					_wirelessEditor.Execute(new GetWizardViewModel(WizardViewModel));

				}

				// The handler is added on each wireless show and removed in OnBeforeHide, so it is
				// attached once for each time the page is shown.
				uwpModuleHeadWireless.cmbNetwork.SelectionChanged += cmbNetwork_SelectionChanged;
			}
		}

		void cmbNetwork_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// A null SelectedValue skips both the editor update and the parent change.
			if (_wirelessEditor != null && uwpModuleHeadWireless.cmbNetwork.SelectedValue != null)
			{
				_wirelessEditor.Execute(new UserChangeAttachedNetwork
											{
												SelectedNetwork = (string)uwpModuleHeadWireless.cmbNetwork.SelectedValue,
												CurrentModuleId = WizardViewModel.Module.UId
											});
			}

            if (uwpModuleHeadWireless.cmbNetwork.SelectedValue != null)
            {
				// Wireless modules are reparented to the submaster of
				// WizardViewModel.SelectedNetwork on every selection change.
				if (WizardViewModel.Module.PartNumber.IsWirelessModule())
				{
					// colocamos de padre
					WizardViewModel.WirelessParentId = Installation.GetInstance().NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
				}
				// Passes the view model again so the editor sees the parent id that may have just
				// changed.
				if (_wirelessEditor != null)
	                _wirelessEditor.Execute(new GetWizardViewModel(WizardViewModel));
			}
		}

		protected override void OnLocalizePage()
		{
			UIStepName = UILabels.Properties.ToLocalizationKey();
		}

		protected override void OnBeforeHide()
		{
            // Removes the handler added in SetupWirelessModule before the data contexts are
            // cleared.
            uwpModuleHeadWireless.cmbNetwork.SelectionChanged -= cmbNetwork_SelectionChanged;
			grdMain.DataContext = uwpModuleHead.DataContext = uwpModuleHeadWireless.DataContext = uwpModuleModbusTcpIpMasterHeader.DataContext =
			                      uwpModuleModbusRTUHeader.DataContext = uwpModuleSimpleDupHeader.DataContext = null;

            // When the user leaves the step, applies signal visibility from the module's options
            // for the selected network.
            SignalVisibilityByOptionHelper.GetInstance().SetModuleSignalsVisibility(WizardViewModel.Module, WizardViewModel.SelectedNetwork);
		    uwpProperties.ResetProperties();
 		}
		#endregion
		#endregion

	}
}
