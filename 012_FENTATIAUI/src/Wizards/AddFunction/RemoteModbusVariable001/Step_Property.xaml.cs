/*
 * Wizard step that lets the user pick a Modbus TCP/IP connection for a remote variable option. The
 * constructor asks the connection manager once and caches the connection ids and names.
 * OnBeforeShow binds the page to the option item and preselects its stored id, and OnBeforeHide
 * unbinds and writes the chosen id back into SelectedConnectedId. Connections added after the page
 * is built do not appear in its list.
 */
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using System.Collections.Generic;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.UI.Core;

namespace FENTATIA.UI.Wizards.AddFunction.RemoteModbusVariable001
{
    /// <summary>
    /// Interaction logic for Step_Property.xaml
    /// </summary>
    public partial class Step_Property : WizardStepPage
    {
		#region Fields

		/// <summary>
		/// Maps ConnectionUId to connection name and is filled only in the constructor.
		/// </summary>
		public Dictionary<int, string> _dicConnections;

		#endregion Fields

		#region Constructors

        public Step_Property(Model.Core.Functions.FunctionItemRemoteModbusVariableOption fiRemoteModbusVariableOption, BaseKey header)
        {
            InitializeComponent();
			LocalizeComponent();
            UIStepName = header;
            this.FiRemoteModbusVariableOptions = fiRemoteModbusVariableOption;
            AddFunctionItem(this.FiRemoteModbusVariableOptions);

			this._dicConnections = new Dictionary<int, string>();
            
			// get current connections list ( id, name )
			var response = ModbusTcpIpConnectionManager.Instance.ProcessToken(TokenFactory.GetConnectionsRequest()) as GetConnectionsResponse;
			// If the manager answers with anything but a GetConnectionsResponse, the cast yields
			// null and the combo box stays empty.
			if (response != null)
			{
				foreach (ModbusTcpIpConnection connection in response.ModbusTcpIpConnections)
				{
					// Dictionary.Add throws on a repeated key, so two connections sharing a
					// ConnectionUId would stop the constructor.
					this._dicConnections.Add(connection.ConnectionUId, connection.Name);

				}
			}
        }

		#endregion Constructors

		private void LocalizeComponent()
		{
            this.lblConnections.Content = UILabels.Connections.Localize();
            this.lblObjectType.Content = UILabels.ObjectType.Localize();
		}


		
		#region Properties

		private FunctionItemRemoteModbusVariableOption FiRemoteModbusVariableOptions { get; set; }

        #endregion Properties

		#region Overrides

		protected override void OnLocalizePage()
		{
		}

		public override void OnBeforeAdvancedHide()
		{
			this.FiRemoteModbusVariableOptions.Reset();
		}
		protected override void OnBeforeShow()
		{
			uwpHeader.DataContext = IWizardViewModel;
			grdContent.DataContext = this.FiRemoteModbusVariableOptions;

			// Binding a dictionary yields KeyValuePair items: the id becomes the selected value
			// and the name is displayed.
			this.cmbConnections.SelectedValuePath = "Key";
			this.cmbConnections.DisplayMemberPath = "Value";
			this.cmbConnections.ItemsSource = _dicConnections;
			// An id that is not in the dictionary leaves nothing selected.
			this.cmbConnections.SelectedValue = FiRemoteModbusVariableOptions.SelectedConnectedId.CurrentValue;


		}

		protected override void OnBeforeHide()
		{
			this.uwpHeader.DataContext = null;
			this.grdContent.DataContext = null;

			// With no selection the stored id stays unchanged; the cast to int holds because every
			// key is an int.
			if (this.cmbConnections.SelectedValue != null)
			{
				FiRemoteModbusVariableOptions.SelectedConnectedId.CurrentValue = (int)this.cmbConnections.SelectedValue;
			}
		}
		#endregion Overrides

		#region Private Endregion

		private FnViewModel WizardViewModel
		{
			get
			{
				return (FnViewModel)this.IWizardViewModel;
			}
		}


		#endregion Private Endregion

    }
}
