/*
 * Shows a wireless module option for editing, together with the lane, line and position of its
 * owner in the car park layout. BindOption sets the option as DataContext, points the routing
 * combo at the shared ComboItems list and fills the three spinners from a token request to
 * CarParkLlpManager. Execute refreshes ComboItems when the attached network changes, and keeps a
 * GetWizardViewModel so that its parent id can preselect the routing module. Unbind writes the
 * chosen routing module back to that wizard model, sends the spinner values as an update token and
 * then clears the editor, so it needs a prior bind.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.Model.Options.WirelessModule;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.UI.Options.WirelessModule.EditorActions;

using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using NLog;
using FENTATIA.ObjectModel.Management;
using System.Collections.Generic;

namespace FENTATIA.UI.Options.WirelessModule
{
    public partial class SBPSMWBATOptionModule : IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();


        private ModSBPSMWBATOption _currentOption;
        private GetWizardViewModel setViewModel;

        public SBPSMWBATOptionModule()
        {
            InitializeComponent();

            ComboItems = new ObservableCollection<KeyValuePair<int, string>>();
            LocalizeComponent();

            // The radio power controls and the advanced expander only appear in debug mode.
            lblTxRadioPower.Visibility = ucTxRadioPower.Visibility = expAdvanced.Visibility = Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;

        }

        public void BindOption(ModSBPSMWBATOption optionSwitchWireless)
        {
            _currentOption = optionSwitchWireless;
            DataContext = optionSwitchWireless;

            cbRoutingModule.ItemsSource = ComboItems;

            // Controllo debug mode...
            expAdvanced.Visibility = Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;

            // The record is looked up by the owner's UId; the "as" cast yields null for any other
            // response type, which falls to the zero branch.
            GetLlpElementTokenResponse response = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(_currentOption.Owner.UId)) as GetLlpElementTokenResponse;
            if (response != null && response.CarParkLlpObj != null)
            {
                SpnLane.Value = response.CarParkLlpObj.Lane;
                SpnLine.Value = response.CarParkLlpObj.Line;
                SpnPosition.Value = response.CarParkLlpObj.Position;

                // The range comes from the manager in both branches, so all three spinners share
                // one minimum and maximum.
                SpnLane.MinValue = SpnLine.MinValue = SpnPosition.MinValue = CarParkLlpManager.Instance.LaneLinePositionMinValue;
                SpnLane.MaxValue = SpnLine.MaxValue = SpnPosition.MaxValue = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
            }
            else
            {
                // With no stored record the spinners start at zero.
                SpnLane.Value = decimal.Zero;
                SpnLine.Value = decimal.Zero;
                SpnPosition.Value = decimal.Zero;
                SpnLane.MinValue = SpnLine.MinValue = SpnPosition.MinValue = CarParkLlpManager.Instance.LaneLinePositionMinValue;
                SpnLane.MaxValue = SpnLine.MaxValue = SpnPosition.MaxValue = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
            }
        }

        private ObservableCollection<KeyValuePair<int, String>> ComboItems { get; set; }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public void Unbind()
        {
            // setViewModel is only set after a GetWizardViewModel action, so outside the wizard
            // nothing is written back.
            if (setViewModel != null)
            {
                if (cbRoutingModule.SelectedValue != null)
                {
                    setViewModel.CurrentViewModel.WirelessParentId = (int)cbRoutingModule.SelectedValue;
                }
                // The reference is dropped after Reset so that a later Unbind does not write to
                // the same wizard model again.
                setViewModel.Reset();
                setViewModel = null;
            }
              
            // Aggiorno LLP
            CarParkLlpManager.Instance.ProcessToken(TokenFactory.UpdateLlpElementTokenRequestModule(_currentOption.Owner.UId, (int)SpnLane.Value, (int)SpnLine.Value,
                (int)SpnPosition.Value));

            // Cleared only after the update token, because that token reads
            // _currentOption.Owner.UId.
            _currentOption = null;
            DataContext = null;
            cbRoutingModule.ItemsSource = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // A bind request of any other type is only logged, and the editor keeps its previous
            // state.
            ModSBPSMWBATOption opt = objToEdit as ModSBPSMWBATOption;
            if (opt != null)
                BindOption(opt);
            else
                Logger.Warn("ModSBPSMWBATOption: richiesto bind di elemento non di tipo opzione.");
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            LblLaneLinePosition.Content = UILabels.LaneLinePosition.Localize();
            lblReleModuleForRouting.Content = UILabels.ModuleForRouting.Localize();
            expHeader.Text = UILabels.AdvancedSettings.Localize();

        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
            if (action is UserChangeAttachedNetwork)
            {
                UserChangeAttachedNetwork uact = action as UserChangeAttachedNetwork;

                // ComboItems is refilled in place, and the combo shows the change because
                // BindOption set this same list as its ItemsSource.
                WirelessUtils.RefreshRouteComboBox(uact.SelectedNetwork, ComboItems, uact.CurrentModuleId);
            }
            else if (action is GetWizardViewModel)
            {
                setViewModel = action as GetWizardViewModel;

                if (setViewModel.CurrentViewModel.WirelessParentId.HasValue)
                {
                    // The stored parent id preselects the matching routing module in the combo.
                    cbRoutingModule.SelectedValue = Convert.ToInt32(setViewModel.CurrentViewModel.WirelessParentId.Value);
                }
            }
        }
    }
}
