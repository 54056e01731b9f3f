/*
 * Drives the wizard step where the user picks a module: a group list on the left fills a product
 * list on the right, and picking a product shows its description, image and a count spinner, and
 * turns wizard navigation on or off. The page's view model supplies groups and products, and the
 * shared wizard view model carries the selection, the built module and the requested count to
 * later steps. A text filter rebuilds the product list from the selected group on each change.
 * Leaving the step builds the module and stores the count. The add button inserts that many
 * modules straight into the installation without leaving the wizard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.ModBus.Instruments; 
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens; 
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;
using FENTATIA.Model.Templates;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;

namespace FENTATIA.UI.Wizards.AddModule
{
    public partial class Step10_ChooseModule : WizardStepPage
    {
        #region Protected & Private Members

        /// <summary>
        /// Left-hand list of groups, loaded once in the constructor from the location passed in.
        /// </summary>
        private ObservableCollection<Step10_ViewModel.ModuleListItem> _moduleGroups = new ObservableCollection<Step10_ViewModel.ModuleListItem>();

        /// <summary>
        /// Right-hand list of products, rebuilt from the selected group whenever the group or the
        /// filter text changes.
        /// </summary>
        private ObservableCollection<Step10_ViewModel.ModuleListItem> _modulesInGroup = new ObservableCollection<Step10_ViewModel.ModuleListItem>();

        private static DriverDctManager DriverDctManager
        {
            get
            {
                return DriverDctManager.Instance;
            }
        }

        /// <summary>
        /// Replaced with a new pattern for every product checked while filtering.
        /// </summary>
        Regex regex;

        #endregion

        #region Constructors

        public Step10_ChooseModule(ILocation location)
        {
            // This placeholder sits in the collection only while InitializeComponent runs; the
            // Clear below removes it before the real groups are loaded.
            _moduleGroups.Add(new Step10_ViewModel.ModuleListItem("NONE", "", true));

            InitializeComponent();

            IPageViewModel = new Step10_ViewModel();
            UIStepName = UILabels.ChooseModule.ToLocalizationKey();
            IsCollapsable = false;

            _moduleGroups.Clear();
            foreach (Step10_ViewModel.ModuleListItem i in PageViewModel.GetGroups(location))
            {
                _moduleGroups.Add(i);
            }

            // The add button, count label and spinner stay hidden until a product is picked in the
            // right-hand list.
            Visibility vis = Visibility.Hidden;
            BtnAddNoClose.Visibility = vis;
            lblNumberOfModules.Visibility = vis;
            spinNumberOfItems.Visibility = vis;
            spinNumberOfItems.Value = decimal.One;
        }
        
        #endregion Constructors
        
        #region Public properties

        private Step10_ViewModel PageViewModel
        {
            get
            {
                return (Step10_ViewModel)IPageViewModel;
            }
        }

        public ObservableCollection<Step10_ViewModel.ModuleListItem> ModuleGroups
        {
            get
            {
                return _moduleGroups;
            }
        }

        public ObservableCollection<Step10_ViewModel.ModuleListItem> ModulesInGroup
        {
            get
            {
                return _modulesInGroup;
            }
        }
        
        /// <summary>
        /// Changing group clears the filter, reloads the products and turns off closing and the
        /// next step, since no product is selected in the new list.
        /// </summary>
        private void lstLeft_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Step10_ViewModel.ModuleListItem selection = (Step10_ViewModel.ModuleListItem)lstLeft.SelectedItem;
            // Setting the text raises txtFilter_TextChanged, which filters the old list; the Clear
            // below then rebuilds it unfiltered for the new group.
            txtFilter.Text = string.Empty;

            _modulesInGroup.Clear();
            foreach (Step10_ViewModel.ModuleListItem i in PageViewModel.GetProductByGroups(selection.Group))
            {
                _modulesInGroup.Add(i);
            }

            WizardViewModel.CanClose = false;
            WizardViewModel.IsNextStepEnabled = false;
            WizardViewModel.WzController.UpdateButtonsStatus();
            WizardViewModel.WzController.DisableStepPage(null);
        }

        private AddModuleViewModel WizardViewModel
        {
            get
            {
                return (AddModuleViewModel)IWizardViewModel;
            }
        }

        /// <summary>
        /// The chosen product becomes the wizard's Selection, so later steps and OnBeforeHide read
        /// it from there.
        /// </summary>
        private void lstRight_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int maxinstances = 50;

            WizardViewModel.Selection = (Step10_ViewModel.ModuleListItem)lstRight.SelectedItem;

            if (WizardViewModel.Selection != null)
            {
                DescriptionHelper.LoadInfoForPartNumber(WizardViewModel.Selection.PartNumber.ToUserString());
                DescriptiveInformations descInfo =
                    DescriptionHelper.GetInfoByPartNumber(WizardViewModel.Selection.PartNumber.ToUserString());
                if (descInfo != null)
                {
                    txtModuleDescription.Text = descInfo.Description;
                    moduleImage.Source =
                        FENTATIA.UI.Helpers.ImageLoaderHelper.GetImage(descInfo.ImageFileInfo);
                    moduleImage.ToolTip = WizardViewModel.Selection.PartNumber.ToUserString();
                }

                Visibility vis = Visibility.Visible;
                BtnAddNoClose.Visibility = vis;
                lblNumberOfModules.Visibility = vis;
                spinNumberOfItems.Visibility = vis;
                BtnViewDataSheet.Visibility = vis;

                // The as cast yields null for any other response type, so such products fall
                // through to the part number check.
                IsInstrumentResponse isInstr = DriverDctManager.ProcessToken(TokenFactory.IsInstrumentRequest(WizardViewModel.Selection.DctIdDriver, WizardViewModel.Selection.DctIdConfiguration, WizardViewModel.Selection.DctDriverVersion)) as IsInstrumentResponse;
                if ((isInstr != null && isInstr.IsInstrument) ||
                    WizardViewModel.Selection.PartNumber.IsVModuleModbus())
                {
                    // Counts installed elements whose family is an energy meter; the spinner cap
                    // is the smaller of 50 and what is left under 64. For example, 20 installed
                    // meters leave rem 44, so MaxValue is 44, while 10 leave 54, so MaxValue stays
                    // 50.
                    int i = new List<IElement>(Installation.GetInstance().InstalledElements.Where(p => p.Family.IsEnergyMeter())).Count();
                    int rem = 64 - i;
                    int max2 = maxinstances;
                    if (rem < maxinstances)
                        max2 = rem;

                    // MaxValue always follows the cap. When rem is 0 or below, no further
                    // copies can be added.
                    spinNumberOfItems.MaxValue = Math.Max(max2, 0);
                }
                else
                    spinNumberOfItems.MaxValue = maxinstances;

                WizardViewModel.CanClose = true;
                WizardViewModel.IsNextStepEnabled = true;
                WizardViewModel.WzController.EnableStepPage(null);
            }
            else
            {
                spinNumberOfItems.MaxValue = maxinstances;

                moduleImage.Source = null;
                txtModuleDescription.Text = "";
                Visibility vis = Visibility.Hidden;
                BtnAddNoClose.Visibility = vis;
                lblNumberOfModules.Visibility = vis;
                spinNumberOfItems.Visibility = vis;
                BtnViewDataSheet.Visibility = vis;

                WizardViewModel.CanClose = false;
                WizardViewModel.IsNextStepEnabled = false;
                WizardViewModel.WzController.DisableStepPage(null);
            }

            // Runs for both branches so the wizard's buttons reflect the CanClose and
            // IsNextStepEnabled values set above.
            WizardViewModel.WzController.UpdateButtonsStatus();
        }

        private DescriptiveInformationHelper DescriptionHelper
        {
            get { return DescriptiveInformationHelper.GetInstance(); }
        }

        protected override void OnBeforeShow()
        {
            // Cleared on every show; only BtnAddNoClose_Click sets it to true.
            WizardViewModel.IsMultiAddClicked = false;
            DisabilitaDataSheetButton();

            // When no module has been built yet, the count resets to one and the step stays
            // disabled until a product is picked.
            if (WizardViewModel != null && WizardViewModel.Module == null)
            {
                spinNumberOfItems.Value = decimal.One;
                WizardViewModel.WzController.DisableStepPage(null);
            }

            // Selects the last group; if this changes the selection, lstLeft_SelectionChanged runs
            // and reloads the products.
            lstLeft.SelectedIndex = lstLeft.Items.Count - 1;

            // When returning to a simple Dupline module that has no modality set yet, its default
            // fast I/O on the selected network is released.
            if (WizardViewModel != null && WizardViewModel.Module != null && WizardViewModel.Module.NetFamily == NetworkFamilies.SimpleDupline && WizardViewModel.Modality == Modalities.NotDefined)
            {
                if (WizardViewModel.Module is IModuleSimpleDupline)
                    (WizardViewModel.Module as IModuleSimpleDupline).ReleaseDefaultFastIO(WizardViewModel.SelectedNetwork);
            }
        }

        private void AbilitaDataSheetButton()
        {
            WizardViewModel.CustomActionNotify(new WizardCustomActionArgs()
            {
                TargetDestination = WizardParts.Navigation,
                TargetName = "btnDataSheet",
                ActionName = "Enable"
            });
        }

        private void DisabilitaDataSheetButton()
        {
            WizardViewModel.CustomActionNotify(new WizardCustomActionArgs()
            {
                TargetDestination = WizardParts.Navigation,
                TargetName = "btnDataSheet",
                ActionName = "Disable"
            });
        }

        protected override void OnLocalizePage()
        {
            UIStepName = UILabels.ChooseModule.ToLocalizationKey();
            lblGroups.Content = UILabels.Groups.Localize();
            lblDescriptions.Content = UILabels.Description.Localize();
            lblNumberOfModules.Content = UILabels.CreateNr.Localize();
            BtnViewDataSheet.Content = UILabels.ViewDatasheet.Localize();
            lblSearch.Content = UILabels.Search.Localize();
        }

        /// <summary>
        /// Builds the module from the selected part number and location. Module is set before
        /// SetupSignals runs, and the wireless parent is taken from the sub-master of the selected
        /// network.
        /// </summary>
        protected override void OnBeforeHide()
        {
            AbilitaDataSheetButton();

            WizardViewModel.Module = FactoryMain.GetModule(new InstanceParameter(WizardViewModel.Selection.PartNumber, string.Empty, WizardViewModel.LocationForModule));

            if (WizardViewModel.Module.PartNumber.IsWirelessModule())
            {
                WizardViewModel.WirelessParentId = this.Installation.NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
            }

            WizardViewModel.AlreadySetupDone = false;
            WizardViewModel.SetupSignals();
            // The spinner's decimal value becomes the whole-number count that later steps read.
            WizardViewModel.HowManyInstaces = System.Convert.ToInt32(spinNumberOfItems.Value);

            this.IWizardViewModel.CustomActionNotify(new ActionSetModuleInfoVisibility(true));
        }

        private void BtnViewDataSheet_Click(object sender, RoutedEventArgs e)
        {
            // Looks up the info by the selection's Key, while the image click handler looks it up
            // by the part number's user string.
            DescriptiveInformations di = DescriptionHelper.GetInfoByPartNumber(WizardViewModel.Selection.Key);
            if (di != null)
            {
                di.ShowDataSheet();
            }
        }

        private void moduleImage_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DescriptionHelper.LoadInfoForPartNumber(WizardViewModel.Selection.PartNumber.ToUserString());
            DescriptiveInformations descInfo = DescriptionHelper.GetInfoByPartNumber(WizardViewModel.Selection.PartNumber.ToUserString());
            if (descInfo != null)
            {
                DescriptiveInformations.ShowDataSheet(descInfo.DatasheetFileInfo);
            }
        }

        /// <summary>
        /// Each keystroke rebuilds the right-hand list from the full group, not from the list
        /// already shown.
        /// </summary>
        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.FindListViewItem(lstRight);
        }

        public void FindListViewItem(DependencyObject obj)
        {
            Step10_ViewModel.ModuleListItem selection = (Step10_ViewModel.ModuleListItem)lstLeft.SelectedItem;

            _modulesInGroup.Clear();
            foreach (Step10_ViewModel.ModuleListItem i in PageViewModel.GetProductByGroups(selection.Group))
            {
                try
                {
                    // Text containing a double quote adds nothing, so the list ends up empty.
                    if (!txtFilter.Text.Contains("\""))
                    {
                        // The text is used as a case-insensitive pattern matched anywhere in the
                        // description, so typing "ab" keeps every product whose description
                        // contains "AB" or "ab". If the pattern throws, the catch skips that
                        // product.
                        regex = new Regex("(" + txtFilter.Text + ")", RegexOptions.IgnoreCase);

                        if (regex.Match(i.Description.ToUserString()).Success)
                        {
                            _modulesInGroup.Add(i);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Inserts the chosen number of modules into the installation without closing the wizard.
        /// </summary>
        private void BtnAddNoClose_Click(object sender, RoutedEventArgs e)
        {
            WizardViewModel.IsMultiAddClicked = true;
            decimal howMany = spinNumberOfItems.Value;
            // This module is also kept as the wizard's Module, and the first loop pass inserts
            // that same object.
            WizardViewModel.Module = FactoryMain.GetModule(new InstanceParameter(WizardViewModel.Selection.PartNumber, string.Empty, WizardViewModel.LocationForModule));
            IModule module = WizardViewModel.Module;

            if (WizardViewModel.Module.PartNumber.IsWirelessModule())
            {
                WizardViewModel.WirelessParentId = this.Installation.NetRepos.GetNetwork(WizardViewModel.SelectedNetwork).SubMaster.UId;
            }

            // Compares against the decimal count, so a value of 3 runs i = 1, 2, 3.
            for (int i = 1; i <= howMany; i++)
            {

                ActivityAdditionalInfo buffer = new ActivityAdditionalInfo();
                buffer.RequestedNetwork = WizardViewModel.SelectedNetwork;

                // Every pass after the first finds module null and builds a new one; only these
                // later modules get UserRequestedNetwork set.
                if (module == null)
                {
                    module = FactoryMain.GetModule(new InstanceParameter(WizardViewModel.Selection.PartNumber, string.Empty, WizardViewModel.LocationForModule));
                    if (module is IModuleSimpleDupline)
                    {
                        (module as IModuleSimpleDupline).UserRequestedNetwork = WizardViewModel.SelectedNetwork;
                    }
                }

                Installation.GetInstance().Insert(module, buffer);

                // Clearing the reference makes the next pass build a fresh module instead of
                // inserting the same object again.
                module = null;
            }
        }
        #endregion
    }
}
