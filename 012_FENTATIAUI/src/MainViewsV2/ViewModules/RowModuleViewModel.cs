/*
 * Row view model for one module in a module list. It copies an IModule from the current
 * installation into bindable properties: name, part number, SIN text, location, submaster and
 * subnet data, and Visibility flags for the diagnostic icons. UpdateFromBoundModule is the main
 * refresh path. It binds the row to a module looked up by id if none is bound yet, then copies
 * values through setters that raise change notifications only on a real change. It also pushes the
 * submaster name and SIN to the other rows that a RowModuleCache lists under the same submaster.
 * Edits flow the other way: after the first assignment, a change to Name or SinAsString is written
 * into the installation module and forwarded as a ReactiveInfoModule through the owning
 * UcModuleViewModel.
 */
using DevExpress.Mvvm;
using System;
using System.Timers;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;

using FENTATIA.ObjectModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.UI.Core;
using FENTATIA.UI.Helpers;
using FENTATIA.Model.Extensions;
using System.Windows.Threading;
using System.Windows.Interactivity;
using Dispatcher.Library;
using FENTATIA.UI.MainViewsV2;
using FENTATIA.UI.MainViewsV2.ReactiveEvents;
using FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row;
using FENTATIA.UI.MainViewsV2.ViewModules.Commands;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules
{
    /// <summary>
    /// Holds both the display state and the two-way link to one installation module.
    /// CurrInstallation, Ordinal, IsInContext, LastLiveUpdate and BaseStartAnimation are used
    /// unqualified, so they are inherited through RowViewModelBase.
    /// </summary>
    public class RowModuleViewModel : RowViewModelBase
    {
        #region #region Private Fields
        /// <summary>
        /// Owning module view model. The commands receive it, UpdateSinValue reads its
        /// ShowLoadingPanel, and ForwardModuleInfo sends edits through it. It must therefore be set
        /// before any of those run, and the constructor assigns it first.
        /// </summary>
        private UcModuleViewModel ucModuleViewModel;
        private ICommand hyperlinkChangeModuleLocation;
        private ICommand hyperlinkOpenModuleDatasheet;
        private ICommand editSubmasterCommand;
        private ICommand editModuleCommand;
        private ICommand editLocationCommand;
        private ICommand setModuleSinAddressByDiscovery;
        private ICommand openDaliDiagnostic;

        private int id;
        private ElementFamilies family;
        private int locationId;
        private string imageToolTip;
        private string imagePath;
        private bool isInLive;
        private string backColor;
        private string errorState;
        private string partNumber;
        private string partNumberDisplay;
        private string subnetLocalized;
        private bool isSubmaster;
        private string locationName;
        private string smImagePath;
        private string smName;
        private int smId;
        private string smImageToolTip;
        private string locationImagePath;
        private string locationImageToolTip;
        private string subnetEnumerate;
        private Visibility isPresentVisibility;
        private Visibility isConfiguredVisibility;
        private Visibility isNotPresentVisibility;
        private Visibility isNotConfiguredVisibility;
        private Visibility isModuleDuplineVisibility;
        /// <summary>
        /// Upper bound offered for SIN entry. The end of UpdateFromBoundModule sets it to 255 when
        /// the Dupline SIN column is visible and to 0 otherwise.
        /// </summary>
        private int maxSinValue;
        private string smSinAsString;
        private string wirelessBatteryVoltage;
        private string moduleDiagnosticInfo;
        private bool overloadWarningDiag;
        private Visibility isOverloadWarningDiag;
        private Visibility isOverTemperatureDiag;
        private Visibility isOvervoltageDiag;
        private Visibility isShortCircuitDiag;
        private Visibility isHardwareErrorDiag;
        private Visibility isLoadNotPresentDiag;
        private Visibility isBetteryFullDiag;
        private Visibility isBatteryLowDiag;
        private Visibility isBatteryVoltageValueDiag;
        private bool isActive;
        private string isDaliInfoDiagImage;
        private Visibility isDaliInfoDiagVisible;
        private bool isVisibilityByLocation;
        private Visibility isOverloadProtectionDiag;
        private Visibility isWrongConnectionDiag;
        private string qualityIndex;
        private Visibility isPeakOverSupplyDiag;
        private Visibility isBatteryNotPresentDiag;
        private Visibility isSensorDirtyDiag;
        private Visibility isOverPeakDiag;
        /// <summary>
        /// Module this row mirrors. It stays null until BoundModule or the first
        /// UpdateFromBoundModule call binds it. UnboudModule resets it to null, so the next refresh
        /// looks the module up again by id.
        /// </summary>
        private IModule _boundModule;
        private string _name;
        private string _sinAsString;
        /// <summary>
        /// Last state buffer text; each change to it restarts the row animation.
        /// </summary>
        private string _stateBuffer;
        /// <summary>
        /// Backing value of IsSINValid. InitSinVisibility and UpdateSinValue set it to the negation
        /// of the validity they compute.
        /// </summary>
        private bool isSinValid;
        private Visibility isSinValidVisibility;
        #endregion

        #region #region Public Properties
        /// <summary>
        /// The setter is private, so only this class can replace the owner; the constructor assigns
        /// it once.
        /// </summary>
        public UcModuleViewModel UcModuleViewModel
        {
            get { return ucModuleViewModel; }
            private set
            {
                if (Equals(ucModuleViewModel, value)) return;
                ucModuleViewModel = value;
                OnPropertyChanged("UcModuleViewModel");
            }
        }

        /// <summary>
        /// The command and value properties below share one pattern. The setter returns on
        /// equality, so no PropertyChanged is raised; otherwise it stores the value and notifies
        /// with the name as a literal string. That string must match the property name exactly, or
        /// bindings will not update.
        /// </summary>
        public ICommand HyperlinkChangeModuleLocation
        {
            get { return hyperlinkChangeModuleLocation; }
            set
            {
                if (Equals(hyperlinkChangeModuleLocation, value)) return;
                hyperlinkChangeModuleLocation = value;
                OnPropertyChanged("HyperlinkChangeModuleLocation");
            }
        }


        public ICommand HyperlinkOpenModuleDatasheet
        {
            get { return hyperlinkOpenModuleDatasheet; }
            set
            {
                if (Equals(hyperlinkOpenModuleDatasheet, value)) return;
                hyperlinkOpenModuleDatasheet = value;
                OnPropertyChanged("HyperlinkOpenModuleDatasheet");
            }
        }

        public ICommand EditSubmasterCommand
        {
            get { return editSubmasterCommand; }
            set
            {
                if (Equals(editSubmasterCommand, value)) return;
                editSubmasterCommand = value;
                OnPropertyChanged("EditSubmasterCommand");
            }
        }


        public ICommand EditModuleCommand
        {
            get { return editModuleCommand; }
            set
            {
                if (Equals(editModuleCommand, value)) return;
                editModuleCommand = value;
                OnPropertyChanged("EditModuleCommand");
            }
        }

        public ICommand EditLocationCommand
        {
            get { return editLocationCommand; }
            set
            {
                if (Equals(editLocationCommand, value)) return;
                editLocationCommand = value;
                OnPropertyChanged("EditLocationCommand");
            }
        }

        public ICommand SetModuleSinAddressByDiscovery
        {
            get { return setModuleSinAddressByDiscovery; }
            set
            {
                if (Equals(setModuleSinAddressByDiscovery, value)) return;
                setModuleSinAddressByDiscovery = value;
                OnPropertyChanged("SetModuleSinAddressByDiscovery");
            }
        }

        public ICommand OpenDaliDiagnostic
        {
            get { return openDaliDiagnostic; }
            set
            {
                if (Equals(openDaliDiagnostic, value)) return;
                openDaliDiagnostic = value;
                OnPropertyChanged("OpenDaliDiagnostic");
            }
        }
        #endregion
        #region #region ctor
        /// <summary>
        /// Assigns UcModuleViewModel before creating the commands, because four of them take it.
        /// Every presence and diagnostic flag starts Collapsed. QualityIndex starts at "0", the row
        /// starts visible by location, and IsSINValid starts true until the first refresh
        /// recomputes it.
        /// </summary>
        public RowModuleViewModel(UcModuleViewModel ucModuleViewModel)
        {
            UcModuleViewModel = ucModuleViewModel;

            HyperlinkChangeModuleLocation = new HyperlinkChangeModuleLocationCommand(this);
            HyperlinkOpenModuleDatasheet = new HyperlinkOpenModuleDatasheetCommand(this);
            EditSubmasterCommand = new EditSubmasterCommand(UcModuleViewModel, this);
            EditModuleCommand = new EditModuleCommand(UcModuleViewModel, this);
            EditLocationCommand = new EditLocationCommand(UcModuleViewModel, this);
            SetModuleSinAddressByDiscovery = new SetModuleSinAddressByDiscoveryCommand(this);

            // Uses the constructor argument, which is the same object just stored in
            // UcModuleViewModel.
            OpenDaliDiagnostic = new OpenDaliDiagnosticCommand(ucModuleViewModel, this);

            // defaults
            IsPresentVisibility =
            IsConfiguredVisibility =
            IsNotPresentVisibility =
            IsNotConfiguredVisibility =
            IsOverloadWarningDiag =
            IsOverTemperatureDiag =
            IsOvervoltageDiag =
            IsShortCircuitDiag =
            IsHardwareErrorDiag =
            IsLoadNotPresentDiag =
            IsBetteryFullDiag =
            IsBatteryLowDiag =
            IsBatteryVoltageValueDiag =
            IsDaliInfoDiagVisible =
            IsPeakOverSupplyDiag =
            IsBatteryNotPresentDiag =
            IsSensorDirtyDiag =
            IsModuleDuplineVisibility =
            IsOverloadProtectionDiag =
            IsWrongConnectionDiag =
            IsOverPeakDiag = Visibility.Collapsed;
            // Stamped in UTC at creation, so a new row starts out as just updated.
            this.LastLiveUpdate = DateTime.UtcNow;
            // QualityIndex is text; "0" shows until a real value is assigned.
            this.QualityIndex = "0";
            this.IsVisibilityByLocation = true;
            this.IsSINValid = true;
        }
        #endregion

        #region #region ViewModel

        #region #region Properties

        public int Id
        {
            get { return id; }
            set
            {
                if (id == value) return;
                id = value;
                OnPropertyChanged("Id");
            }
        }

        public ElementFamilies Family
        {
            get { return family; }
            set
            {
                if (family == value) return;
                family = value;
                OnPropertyChanged("Family");
            }
        }


        /// <summary>
        /// ModuleLocationTooltip is computed from LocationId on every read, so its change is raised
        /// here as well. Without that, the tooltip binding would keep showing the old path after a
        /// move.
        /// </summary>
        public int LocationId
        {
            get { return locationId; }
            set
            {
                if (locationId == value) return;
                locationId = value;
                OnPropertyChanged("ModuleLocationTooltip");
                OnPropertyChanged("LocationId");
            }
        }

        public string ImageToolTip
        {
            get { return imageToolTip; }
            set
            {
                // The ordinal comparison counts a change of letter case alone as a change and
                // notifies it; two nulls compare equal and are skipped.
                if (string.Equals(imageToolTip, value, StringComparison.Ordinal)) return;
                imageToolTip = value;
                OnPropertyChanged("ImageToolTip");
            }
        }

        public string ImagePath
        {
            get { return imagePath; }
            set
            {
                if (string.Equals(imagePath, value, StringComparison.Ordinal)) return;
                imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public bool IsInLive
        {
            get { return isInLive; }
            set
            {
                if (isInLive == value) return;
                isInLive = value;
                OnPropertyChanged("IsInLive");
            }
        }

        public string BackColor
        {
            get { return backColor; }
            set
            {
                if (string.Equals(backColor, value, StringComparison.Ordinal)) return;
                backColor = value;
                OnPropertyChanged("BackColor");
            }
        }

        public string ErrorState
        {
            get { return errorState; }
            set
            {
                if (string.Equals(errorState, value, StringComparison.Ordinal)) return;
                errorState = value;
                OnPropertyChanged("ErrorState");
            }
        }

        public string PartNumberDisplay
        {
            get { return partNumberDisplay; }
            set
            {
                if (string.Equals(partNumberDisplay, value, StringComparison.Ordinal)) return;
                partNumberDisplay = value;
                OnPropertyChanged("PartNumberDisplay");
            }
        }

        public string PartNumber
        {
            get { return partNumber; }
            set
            {
                if (string.Equals(partNumber, value, StringComparison.Ordinal)) return;
                partNumber = value;
                OnPropertyChanged("PartNumber");
            }
        }

        public string SubnetLocalized
        {
            get { return subnetLocalized; }
            set
            {
                if (string.Equals(subnetLocalized, value, StringComparison.Ordinal)) return;
                subnetLocalized = value;
                OnPropertyChanged("SubnetLocalized");
            }
        }

        public bool IsSubmaster
        {
            get { return isSubmaster; }
            set
            {
                if (isSubmaster == value) return;
                isSubmaster = value;
                OnPropertyChanged("IsSubmaster");
            }
        }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                if (string.Equals(locationName, value, StringComparison.Ordinal)) return;
                locationName = value;
                OnPropertyChanged("LocationName");
            }
        }

        public string SMImagePath
        {
            get { return smImagePath; }
            set
            {
                if (string.Equals(smImagePath, value, StringComparison.Ordinal)) return;
                smImagePath = value;
                OnPropertyChanged("SMImagePath");
            }
        }

        public string SMName
        {
            get { return smName; }
            set
            {
                if (string.Equals(smName, value, StringComparison.Ordinal)) return;
                smName = value;
                OnPropertyChanged("SMName");
            }
        }

        public int SMId
        {
            get { return smId; }
            set
            {
                if (smId == value) return;
                smId = value;
                OnPropertyChanged("SMId");
            }
        }

        public string SMImageToolTip
        {
            get { return smImageToolTip; }
            set
            {
                if (string.Equals(smImageToolTip, value, StringComparison.Ordinal)) return;
                smImageToolTip = value;
                OnPropertyChanged("SMImageToolTip");
            }
        }

        public string LocationImagePath
        {
            get { return locationImagePath; }
            set
            {
                if (string.Equals(locationImagePath, value, StringComparison.Ordinal)) return;
                locationImagePath = value;
                OnPropertyChanged("LocationImagePath");
            }
        }

        public string LocationImageToolTip
        {
            get { return locationImageToolTip; }
            set
            {
                if (string.Equals(locationImageToolTip, value, StringComparison.Ordinal)) return;
                locationImageToolTip = value;
                OnPropertyChanged("LocationImageToolTip");
            }
        }

        public string SubnetEnumerate
        {
            get { return subnetEnumerate; }
            set
            {
                if (string.Equals(subnetEnumerate, value, StringComparison.Ordinal)) return;
                subnetEnumerate = value;
                OnPropertyChanged("SubnetEnumerate");
            }
        }

        public Visibility IsPresentVisibility
        {
            get { return isPresentVisibility; }
            set
            {
                if (isPresentVisibility == value) return;
                isPresentVisibility = value;
                OnPropertyChanged("IsPresentVisibility");
            }
        }

        public Visibility IsConfiguredVisibility
        {
            get { return isConfiguredVisibility; }
            set
            {
                if (isConfiguredVisibility == value) return;
                isConfiguredVisibility = value;
                OnPropertyChanged("IsConfiguredVisibility");
            }
        }

        public Visibility IsNotPresentVisibility
        {
            get { return isNotPresentVisibility; }
            set
            {
                if (isNotPresentVisibility == value) return;
                isNotPresentVisibility = value;
                OnPropertyChanged("IsNotPresentVisibility");
            }
        }

        public Visibility IsNotConfiguredVisibility
        {
            get { return isNotConfiguredVisibility; }
            set
            {
                if (isNotConfiguredVisibility == value) return;
                isNotConfiguredVisibility = value;
                OnPropertyChanged("IsNotConfiguredVisibility");
            }
        }

        public Visibility IsModuleDuplineVisibility
        {
            get { return isModuleDuplineVisibility; }
            set
            {
                if (isModuleDuplineVisibility == value) return;
                isModuleDuplineVisibility = value;
                OnPropertyChanged("IsModuleDuplineVisibility");
            }
        }

        /// <summary>
        /// Only notifies on change; UpdateFromBoundModule rewrites it on every refresh, and a
        /// repeated value raises nothing.
        /// </summary>
        public int MaxSinValue
        {
            get { return maxSinValue; }
            set
            {
                if (maxSinValue == value) return;
                maxSinValue = value;
                OnPropertyChanged("MaxSinValue");
            }
        }

        public string SMSinAsString
        {
            get { return smSinAsString; }
            set
            {
                if (string.Equals(smSinAsString, value, StringComparison.Ordinal)) return;
                smSinAsString = value;
                OnPropertyChanged("SMSinAsString");
            }
        }

        public string WirelessBatteryVoltage
        {
            get { return wirelessBatteryVoltage; }
            set
            {
                if (string.Equals(wirelessBatteryVoltage, value, StringComparison.Ordinal)) return;
                wirelessBatteryVoltage = value;
                OnPropertyChanged("WirelessBatteryVoltage");
            }
        }

        public string ModuleDiagnosticInfo
        {
            get { return moduleDiagnosticInfo; }
            set
            {
                if (string.Equals(moduleDiagnosticInfo, value, StringComparison.Ordinal)) return;
                moduleDiagnosticInfo = value;
                OnPropertyChanged("ModuleDiagnosticInfo");
            }
        }

        public bool OverloadWarningDiag
        {
            get { return overloadWarningDiag; }
            set
            {
                if (overloadWarningDiag == value) return;
                overloadWarningDiag = value;
                OnPropertyChanged("OverloadWarningDiag");
            }
        }

        public Visibility IsOverloadWarningDiag
        {
            get { return isOverloadWarningDiag; }
            set
            {
                if (isOverloadWarningDiag == value) return;
                isOverloadWarningDiag = value;
                OnPropertyChanged("IsOverloadWarningDiag");
            }
        }

        public Visibility IsOverTemperatureDiag
        {
            get { return isOverTemperatureDiag; }
            set
            {
                if (isOverTemperatureDiag == value) return;
                isOverTemperatureDiag = value;
                OnPropertyChanged("IsOverTemperatureDiag");
            }
        }

        public Visibility IsOvervoltageDiag
        {
            get { return isOvervoltageDiag; }
            set
            {
                if (isOvervoltageDiag == value) return;
                isOvervoltageDiag = value;
                OnPropertyChanged("IsOvervoltageDiag");
            }
        }

        public Visibility IsShortCircuitDiag
        {
            get { return isShortCircuitDiag; }
            set
            {
                if (isShortCircuitDiag == value) return;
                isShortCircuitDiag = value;
                OnPropertyChanged("IsShortCircuitDiag");
            }
        }

        public Visibility IsHardwareErrorDiag
        {
            get { return isHardwareErrorDiag; }
            set
            {
                if (isHardwareErrorDiag == value) return;
                isHardwareErrorDiag = value;
                OnPropertyChanged("IsHardwareErrorDiag");
            }
        }

        public Visibility IsLoadNotPresentDiag
        {
            get { return isLoadNotPresentDiag; }
            set
            {
                if (isLoadNotPresentDiag == value) return;
                isLoadNotPresentDiag = value;
                OnPropertyChanged("IsLoadNotPresentDiag");
            }
        }

        public Visibility IsBetteryFullDiag
        {
            get { return isBetteryFullDiag; }
            set
            {
                if (isBetteryFullDiag == value) return;
                isBetteryFullDiag = value;
                OnPropertyChanged("IsBetteryFullDiag");
            }
        }

        public Visibility IsBatteryLowDiag
        {
            get { return isBatteryLowDiag; }
            set
            {
                if (isBatteryLowDiag == value) return;
                isBatteryLowDiag = value;
                OnPropertyChanged("IsBatteryLowDiag");
            }
        }

        public Visibility IsBatteryVoltageValueDiag
        {
            get { return isBatteryVoltageValueDiag; }
            set
            {
                if (isBatteryVoltageValueDiag == value) return;
                isBatteryVoltageValueDiag = value;
                OnPropertyChanged("IsBatteryVoltageValueDiag");
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value) return;
                isActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        public string IsDaliInfoDiagImage
        {
            get { return isDaliInfoDiagImage; }
            set
            {
                if (string.Equals(isDaliInfoDiagImage, value, StringComparison.Ordinal)) return;
                isDaliInfoDiagImage = value;
                OnPropertyChanged("IsDaliInfoDiagImage");
            }
        }

        public Visibility IsDaliInfoDiagVisible
        {
            get { return isDaliInfoDiagVisible; }
            set
            {
                if (isDaliInfoDiagVisible == value) return;
                isDaliInfoDiagVisible = value;
                OnPropertyChanged("IsDaliInfoDiagVisible");
            }
        }

        public bool IsVisibilityByLocation
        {
            get { return isVisibilityByLocation; }
            set
            {
                if (isVisibilityByLocation == value) return;
                isVisibilityByLocation = value;
                OnPropertyChanged("IsVisibilityByLocation");
            }
        }

        public Visibility IsOverloadProtectionDiag
        {
            get { return isOverloadProtectionDiag; }
            set
            {
                if (isOverloadProtectionDiag == value) return;
                isOverloadProtectionDiag = value;
                OnPropertyChanged("IsOverloadProtectionDiag");
            }
        }

        public Visibility IsWrongConnectionDiag
        {
            get { return isWrongConnectionDiag; }
            set
            {
                if (isWrongConnectionDiag == value) return;
                isWrongConnectionDiag = value;
                OnPropertyChanged("IsWrongConnectionDiag");
            }
        }

        public string QualityIndex
        {
            get { return qualityIndex; }
            set
            {
                if (string.Equals(qualityIndex, value, StringComparison.Ordinal)) return;
                qualityIndex = value;
                OnPropertyChanged("QualityIndex");
            }
        }

        public Visibility IsPeakOverSupplyDiag
        {
            get { return isPeakOverSupplyDiag; }
            set
            {
                if (isPeakOverSupplyDiag == value) return;
                isPeakOverSupplyDiag = value;
                OnPropertyChanged("IsPeakOverSupplyDiag");
            }
        }

        public Visibility IsBatteryNotPresentDiag
        {
            get { return isBatteryNotPresentDiag; }
            set
            {
                if (isBatteryNotPresentDiag == value) return;
                isBatteryNotPresentDiag = value;
                OnPropertyChanged("IsBatteryNotPresentDiag");
            }
        }

        public Visibility IsSensorDirtyDiag
        {
            get { return isSensorDirtyDiag; }
            set
            {
                if (isSensorDirtyDiag == value) return;
                isSensorDirtyDiag = value;
                OnPropertyChanged("IsSensorDirtyDiag");
            }
        }

        public Visibility IsOverPeakDiag
        {
            get { return isOverPeakDiag; }
            set
            {
                if (isOverPeakDiag == value) return;
                isOverPeakDiag = value;
                OnPropertyChanged("IsOverPeakDiag");
            }
        }

        /// <summary>
        /// Set only from the SIN checks in InitSinVisibility and UpdateSinValue and from the
        /// constructor default, never from the bound module directly.
        /// </summary>
        public bool IsSINValid
        {
            get { return isSinValid; }
            set
            {
                if (isSinValid == value) return;
                isSinValid = value;
                OnPropertyChanged("IsSINValid");
            }
        }


        public Visibility IsSINValidVisibility
        {
            get { return isSinValidVisibility; }
            set
            {
                if (isSinValidVisibility == value) return;
                isSinValidVisibility = value;
                OnPropertyChanged("IsSINValidVisibility");
            }
        }
        /// <summary>
        /// Binds the row directly and copies the module's UId into Id. The module must not be null,
        /// because UId is read from it at once. Every other property is filled only by a later
        /// UpdateFromBoundModule.
        /// </summary>
        public void BoundModule(IModule module)
        {
            _boundModule = module;
            Id = module.UId;
        }

        /// <summary>
        /// Clears only the link. Displayed values stay as they are until the next refresh, which
        /// looks the module up again in CurrInstallation by its id.
        /// </summary>
        public void UnboudModule()
        {
            _boundModule = null;
        }

        /// <summary>
        /// UpdateFromBoundModule uses this to decide whether to resolve the module id it receives.
        /// </summary>
        public bool IsBoundModule()
        {
            return _boundModule != null;
        }

        /// <summary>
        /// Method to update the features of the row associated with the module
        /// </summary>
        internal void UpdateFromBoundModule(RowModuleCache vmCache, int moduleId)
        {
            // bind module if not yet bound
            if (!IsBoundModule())
            {
                // When the row is unbound, it binds to whatever the installation holds under
                // moduleId. If that entry is missing or is not an IModule, the method returns and
                // leaves every property unchanged. Once bound, later calls ignore moduleId until
                // UnboudModule clears the link.
                _boundModule = CurrInstallation[moduleId] as IModule;
                if (_boundModule == null)
                    return;
            }

            // Id must be set before InitSinVisibility and before the SIN setters below, because
            // InitSinVisibility, UpdateSinValue and ForwardModuleInfo all look the module up again
            // by Id, not through _boundModule.
            Id = _boundModule.UId;
            Family = _boundModule.Family;

            // Goes through the Name setter. If the row already had a non-empty name and the
            // module's name differs, ForwardModuleInfo runs and re-sends the name and the current
            // SinAsString through the owning view model.
            Name = _boundModule.Name;
            Ordinal = _boundModule.Ordinal;
            IsActive = _boundModule.IsActive;
            
            //present or submaster
            PartNumber = _boundModule.PartNumber.ToUserString();
            // PartNumber holds the user-facing conversion of the raw part number;
            // PartNumberDisplay is copied as the module supplies it.
            PartNumberDisplay = _boundModule.PartNumberDisplay;
            IsInContext = _boundModule.IsInContext;


            // The SubnetStatusHelper singleton decides whether this module shows a SIN. Its answer
            // drives IsModuleDuplineVisibility here and MaxSinValue at the end of the method.
            if (SubnetStatusHelper.GetInstance().IsSinVisible(_boundModule))
            {
                // Module visible
                IsModuleDuplineVisibility = Visibility.Visible;
                //Si far radio module, the sin is at submaster
                //Temporary parameter in xaml to use by linkqui+ and wib bgw
                if (_boundModule.PartNumber == "SH2MCG24" || _boundModule.PartNumber == "SBP2MCG324" || _boundModule.PartNumber == "SH2WBU230" || _boundModule.PartNumber == "SH2WBU230N" || _boundModule.PartNumber == "SH2DUG24" ||_boundModule.PartNumber.IsLoRaSubmasterModule())
                {
                    // For the listed part numbers and for LoRa submaster modules, the module's own
                    // formatted SIN is also shown as the submaster SIN. In the chained assignment,
                    // SMSinAsString is set first and SinAsString then receives the same text.
                    SinAsString = SMSinAsString = _boundModule.FormattedSin;
                }
            }
            else
            {
                // Module not visible
                IsModuleDuplineVisibility = Visibility.Collapsed;
            }

            // Reset on every refresh, so an earlier false value from elsewhere is replaced here.
            IsVisibilityByLocation = true;
            // Assigned for every module, whichever branch ran above. If SinAsString already held
            // non-empty text and this text differs, the setter calls UpdateSinValue. That method
            // parses the text and writes it back only if the bytes differ from the module's.
            SinAsString = _boundModule.FormattedSin;
            // Image path and tooltip come from the module's own information file and part number,
            // not from its family.
            ImagePath = _boundModule.Informations.ImageFileInfo.FullName;
            ImageToolTip = _boundModule.PartNumber.ToUserString();

            // Decided by family. The subnet block below instead tests whether the module
            // implements IModuleSubMasterBase.
            IsSubmaster = _boundModule.Family == ElementFamilies.ModuleSubMaster;

            //Init Sin Value here :
            InitSinVisibility();


            // location
            if (_boundModule.CurrentLocation != null)
            {
                // Location fields are refreshed only when the module has a location. With none,
                // the previous LocationId, name, image and tooltip stay as they were. Assigning
                // LocationId also raises ModuleLocationTooltip.
                LocationId = _boundModule.CurrentLocation.UId;
                LocationName = _boundModule.CurrentLocation.Name;
                LocationImagePath = ImageLoaderHelper.GetImageFileInfo(_boundModule.CurrentLocation, false);
                LocationImageToolTip = _boundModule.CurrentLocation.Family.Localize();
            }

            // subnet
            if (_boundModule is IModuleSubMasterBase)
            {
                // A submaster row fills the SM and subnet columns from its own identity and the
                // network it owns.
                var submaster = _boundModule as IModuleSubMasterBase;
                SubnetLocalized = submaster.OwnedNetwork.LocalizeNetwork();
                SubnetEnumerate = submaster.OwnedNetwork;
                SMName = submaster.Name;
                SMId = submaster.UId;
                SMImagePath = submaster.Informations.ImageFileInfo.FullName;
                SMImageToolTip = submaster.PartNumber.ToUserString();

                // SMId has just been set to the submaster's own UId, so the cache returns the rows
                // listed under this submaster. Each of those rows gets the current submaster name
                // and formatted SIN, so their SM columns follow a rename or readdressing without a
                // refresh of their own.
                foreach (var module in vmCache.GetBySubmasterId(SMId))
                {
                    module.SMName = submaster.Name;
                    module.SMSinAsString = submaster.FormattedSin;
                }
            }
            else
            {
                // For other modules, the owning network, if there is one, supplies the subnet and
                // submaster columns. Without a network those fields keep their previous values.
                var sNetwork = _boundModule.GetNetwork();
                if (sNetwork != null)
                {
                    SubnetLocalized = sNetwork.SubMaster.OwnedNetwork.LocalizeNetwork();
                    SubnetEnumerate = sNetwork.SubMaster.OwnedNetwork;
                    var subMasterId = sNetwork.SubMaster.UId;
                    //bof conditions pour mettre a jour rapidement l'affichage du sin lors du récuperation du sin depuis le submaster en sniffer
                    if (_boundModule.Family != ElementFamilies.DaliLampwork && _boundModule.Family != ElementFamilies.DaliModule)
                    { 
                        // DaliLampwork and DaliModule rows skip this step, so their SMSinAsString
                        // keeps whatever it held before; the other SM columns are still refreshed.
                        SMSinAsString = sNetwork.SubMaster.FormattedSin;
                    }
                    //eof
                    SMId = subMasterId;
                    SMName = sNetwork.SubMaster.Name;
                    SMImagePath = sNetwork.SubMaster.Informations.ImageFileInfo.FullName;
                    SMImageToolTip = sNetwork.SubMaster.PartNumber.ToUserString();
                }
            }

            // 255 equals the largest value Convert.ToByte accepts in UpdateSinValue; 0 is used
            // when the SIN column is hidden.
            if (IsModuleDuplineVisibility == Visibility.Visible)
                MaxSinValue = 255;
            else
                MaxSinValue = 0;
        }
        //Show SinValue in case SIN field is not valid
        private void InitSinVisibility()
        {
            // Reads the module by Id from the installation, not through _boundModule. If Id does
            // not resolve to an IModule, IsSINValid and its visibility are left unchanged.
            var module = CurrInstallation[Id] as IModule;
            if (module != null)
            {
                // A SIN counts as set when any of its three bytes is nonzero. For example, 0.0.0
                // gives false and 0.0.5 gives true.
                bool isSinValid = module.SinHigh != 0 || module.SinLow != 0 || module.SinMed != 0;
                // Modules that are neither Dupline nor submasters count as having a valid SIN
                // whatever their bytes, and so do FarWireless and WirelessWir modules.
                if (!module.IsModuleDupline() && !(module is IModuleSubMasterBase))
                    isSinValid = true;
                //Le sin High, Medium et low sont nuls dans le cas des FAAC
                if (module.NetFamily == NetworkFamilies.FarWireless || module.NetFamily == NetworkFamilies.WirelessWir)
                    isSinValid = true;


                // The flag property receives the negated result, and the visibility is Visible
                // only when the computed check failed. Traced through: a Dupline module with SIN
                // 0.0.0 ends with IsSINValid true and IsSINValidVisibility Visible. One with 1.2.3
                // ends with IsSINValid false and IsSINValidVisibility Collapsed.
                IsSINValid = !isSinValid;
                IsSINValidVisibility = isSinValid == false ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                // A null or empty previous name marks the first assignment, which is shown but not
                // forwarded. This keeps the initial fill from UpdateFromBoundModule from writing
                // back to the installation.
                bool nonFirstAssignation = !string.IsNullOrEmpty(_name);

                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                    if (nonFirstAssignation)
                    {
                        // Only later renames reach here. Forwarding writes the new name into the
                        // installation element and sends it, with the current SIN text, through
                        // the owning view model.
                        ForwardModuleInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read from LocationId, so it follows the current location tree. An id
        /// that does not resolve to an ILocation gives an empty string. For a location Room whose
        /// parent is Floor, under the root Site, the nodes list is [Room, Floor, Site] and the
        /// result is "Site - Floor - Room".
        /// </summary>
        public string ModuleLocationTooltip
        {
            get
            {
                StringBuilder path = new StringBuilder();
                ILocation loc = CurrInstallation[LocationId] as ILocation;
                List<ILocation> nodes = new List<ILocation>();
                GetPathToRoot(loc, nodes);
                // Iterating from the last index reverses the leaf-first list. The separator is
                // skipped only at index 0, the leaf, so the text never ends with a dash.
                for (int j = nodes.Count - 1; j >= 0; j--)
                {
                    path.Append(nodes[j].Name);
                    if (j != 0)
                        path.Append(" - ");
                }
                return path.ToString();
            }
        }

        public string SinAsString
        {
            get { return _sinAsString; }
            set
            {
                if (string.Equals(_sinAsString, value, StringComparison.Ordinal)) return;
                // Same first-assignment rule as Name. The first non-empty text is only displayed;
                // later changes are parsed and may be written back by UpdateSinValue.
                bool nonFirstAssignation = !string.IsNullOrEmpty(_sinAsString);

                if (_sinAsString != value)
                {
                    _sinAsString = value;
                    OnPropertyChanged("SinAsString");
                    if (nonFirstAssignation)
                    {
                        UpdateSinValue();
                    }
                }
            }
        }

        public string StateBuffer
        {
            get { return _stateBuffer; }
            set
            {
                // Unlike the other setters, this one compares with != and has no early return. Any
                // change, including a change to null or empty, is notified.
                if (_stateBuffer != value)
                {
                    _stateBuffer = value;
                    OnPropertyChanged("StateBuffer");
                    // The animation restarts after the notification, once per change of the buffer
                    // text.
                    this.BaseStartAnimation();
                }
            }
        }
        #endregion

        #region #region Private Methods
        /// <summary>
        /// update sin value
        /// </summary>
        private void UpdateSinValue()
        {
            // While the owner shows its loading panel, SIN text changes are display-only, and the
            // method returns without touching the installation module.
            if (ucModuleViewModel.ShowLoadingPanel)
                return;

            // Splitting on "." with empty entries removed means "12..34.56" still yields three
            // parts. Any other count of parts, such as "12.34", is ignored and nothing is written.
            string[] byte3 = SinAsString.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            if (byte3.Length == 3)
            {
                // The first part is the low byte and the last the high byte, so "12.34.56" gives
                // SinLow 12, SinMed 34 and SinHigh 56. Convert.ToByte throws FormatException for
                // non-numeric text and OverflowException for values above 255; this method does
                // not catch either.
                byte SinLow = Convert.ToByte(byte3[0]);
                byte SinMed = Convert.ToByte(byte3[1]);
                byte SinHigh = Convert.ToByte(byte3[2]);
                // Looked up by Id, so Id must already hold the module's UId. If the id resolves to
                // nothing, or to something that is not an IModule, the parsed text is dropped.
                IModule module = CurrInstallation[Id] as IModule;
                if (module != null)
                {
                    // Only a real difference writes the bytes, recomputes validity and forwards.
                    // Reassigning the module's own SIN text, as UpdateFromBoundModule does, causes
                    // no write-back.
                    if (module.SinLow != SinLow || module.SinMed != SinMed || module.SinHigh != SinHigh)
                    {
                        module.SinHigh = SinHigh;
                        module.SinMed = SinMed;
                        module.SinLow = SinLow;
                        //Init SIN field VISIBILITY
                        bool isSinValid = true;
                        // Same validity rules as InitSinVisibility, applied to the bytes just
                        // written, with the same negated result stored in IsSINValid.
                        if (module.SinHigh == 0 && module.SinLow == 0 && module.SinMed == 0)
                            isSinValid = false;
                        if (!module.IsModuleDupline() && !(module is IModuleSubMasterBase))
                            isSinValid = true;
                        //Le sin High, Medium et low sont nuls dans le cas des FAAC
                        if (module.NetFamily == NetworkFamilies.FarWireless || module.NetFamily == NetworkFamilies.WirelessWir)
                            isSinValid = true;


                        IsSINValid = !isSinValid;
                        IsSINValidVisibility = isSinValid == false ? Visibility.Visible : Visibility.Collapsed;

                        // Forwards the current name together with the new SIN text, so listeners
                        // get both values in one message.
                        ForwardModuleInfo();
                    }
                }
            }
        }

        /// <summary>
        /// get path to the root 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="path"></param>
        private static void GetPathToRoot(ILocation node, List<ILocation> path)
        {
            // Recursion stops at a null node. A null start therefore yields an empty list, and the
            // null Parent of a root ends the walk. Nodes are appended leaf first.
            if (node == null)
                return;

            path.Add(node);
            GetPathToRoot(node.Parent, path);
        }

        private void ForwardModuleInfo()
        {
            // The message carries the owner's ViewModelName as its sender, plus this row's Id, the
            // current SinAsString and the stored name. The name is then written into the
            // installation element for that Id before the message is forwarded. Handlers that read
            // the installation therefore already see the new name.
            ReactiveInfoModule reactive = new ReactiveInfoModule() { SenderViewModelName = ucModuleViewModel.ViewModelName, ModuleId = this.Id, SinAsString = SinAsString, ModuleName = this._name};
            var module = CurrInstallation[reactive.ModuleId]; module.Name = reactive.ModuleName;
            ucModuleViewModel.Forward(reactive);
        }
        #endregion
        #endregion
    }
}
