/*
 * Backs the add-submaster wizard: it wraps one IModuleSubMasterBase and exposes its name, the
 * three SIN bytes, network, location and bus info as bindable properties that read and write
 * straight through to the module. Each constructor sets Modality first and Module next, then calls
 * SetupSignals, because SetupSignals reads Module.ProvidedSignals. SetupSignals builds the shared
 * DiagnosticSignals view once. Assigning Module raises change notifications for every property
 * derived from it. SelectedNetwork and AvailableNetworks are recomputed on every read from
 * Modality, the module's part number and family, and the installation's network repository.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Templates;

namespace FENTATIA.UI.Wizards.AddModule.MasterGenerator
{
    public class AddMasterGeneratorViewModel : AddLocalizableViewModel
    {
        /// <summary>
        /// The module comes from the factory with no parent, so its CurrentLocation is whatever the
        /// factory sets; the `as` cast leaves Module null when the element is not an
        /// IModuleSubMasterBase.
        /// </summary>
        public AddMasterGeneratorViewModel(string moduleType, Modalities modality = Modalities.Offline)
        {
            Modality = modality;
            Module = FactoryMain.GetElement(new InstanceParameter(moduleType, string.Empty, null)) as IModuleSubMasterBase;
            this.SetupSignals();
        }

        /// <summary>
        /// Same as the first constructor, but the parent goes to the factory and is also assigned
        /// to CurrentLocation explicitly.
        /// </summary>
        public AddMasterGeneratorViewModel(string moduleType, ILocation parent, Modalities modality = Modalities.Offline)
        {
            Modality = modality;
            Module = FactoryMain.GetElement(new InstanceParameter(moduleType, string.Empty, parent)) as IModuleSubMasterBase;
            Module.CurrentLocation = parent;
            this.SetupSignals();
        }

        /// <summary>
        /// Wraps an existing module instead of creating one, so edits made through this view model
        /// change that instance directly.
        /// </summary>
        public AddMasterGeneratorViewModel(IModuleSubMasterBase parent, Modalities modality = Modalities.Offline)
        {
            Modality = modality;
            Module   = parent;
            SetupSignals();
        }

        /// <summary>
        /// Set to true at the end of SetupSignals, which makes any later call a no-op, so the
        /// constructors and any other caller can invoke it without rebuilding the signal view.
        /// </summary>
        private bool alreadySetupDone = false;
        public bool AlreadySetupDone
        {
            get => alreadySetupDone;
            set
            {
                if (alreadySetupDone == value)
                    return;

                alreadySetupDone = value;
                OnPropertyChanged(nameof(AlreadySetupDone));
            }
        }

        /// <summary>
        /// Wraps each Out signal in a row view model and takes the default collection view over
        /// that list. With no out signals the view is empty, CurrentItem is null and so
        /// SelectedOutputSignal becomes null.
        /// </summary>
        internal void SetupSignals()
        {
            if (!AlreadySetupDone)
            {
                var outSignals = new List<UWPSignalGridRowSignalViewModel>();
                foreach (ISignal signal in Module.ProvidedSignals[SignalDirections.Out])
                {
                    outSignals.Add(new UWPSignalGridRowSignalViewModel(signal));
                }
                DiagnosticSignals = CollectionViewSource.GetDefaultView(outSignals);
                // Moving to the first item is what gives SelectedOutputSignal its initial value on
                // the next line.
                DiagnosticSignals.MoveCurrentToFirst();
                SelectedOutputSignal = DiagnosticSignals.CurrentItem as UWPSignalGridRowSignalViewModel;

                IsOutputApplyToAll = true;
                AlreadySetupDone = true;
            }
        }

        private UWPSignalGridRowSignalViewModel _outSignal;
        public UWPSignalGridRowSignalViewModel SelectedOutputSignal
        {
            get { return _outSignal; }
            set
            {
                if (Equals(_outSignal, value)) return;
                _outSignal = value;
                OnPropertyChanged(nameof(SelectedOutputSignal));
            }
        }

        /// <summary>
        /// Nullable, so null is a third state; the setter's == on bool? treats null as equal only
        /// to null.
        /// </summary>
        private bool? _isOutputApplyToAll;

        public bool? IsOutputApplyToAll
        {
            get { return _isOutputApplyToAll; }
            set
            {
                if (_isOutputApplyToAll == value) return;
                _isOutputApplyToAll = value;
                OnPropertyChanged(nameof(IsOutputApplyToAll));
            }
        }

        #region ISubMaster Prop

        private IModuleSubMasterBase _currentModule;
        /// <summary>
        /// Private property behind Module. It raises the same notifications as the Module setter,
        /// so assigning Module raises each of them twice.
        /// </summary>
        private IModuleSubMasterBase _module
        {
            get { return _currentModule; }
            set
            {
                if (Equals(_currentModule, value)) return;
                _currentModule = value;
                OnPropertyChanged(nameof(Module));
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(MacA));
                OnPropertyChanged(nameof(MacB));
                OnPropertyChanged(nameof(MacC));
                OnPropertyChanged(nameof(NetworkAddressText));
                OnPropertyChanged(nameof(SelectedNetwork));
                OnPropertyChanged(nameof(AvailableNetworks));
                OnPropertyChanged(nameof(SelectedLocation));
                OnPropertyChanged(nameof(BusInfo));
                OnPropertyChanged(nameof(_module));
            }
        }

        public IModuleSubMasterBase Module
        {
            get => _module;

            set
            {
                if (Equals(Module, value)) return;
                _module = value;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(MacA));
                OnPropertyChanged(nameof(MacB));
                OnPropertyChanged(nameof(MacC));
                OnPropertyChanged(nameof(NetworkAddressText));
                OnPropertyChanged(nameof(SelectedNetwork));
                OnPropertyChanged(nameof(AvailableNetworks));
                OnPropertyChanged(nameof(SelectedLocation));
                OnPropertyChanged(nameof(BusInfo));
                OnPropertyChanged(nameof(Module));
            }
        }
        /// <summary>
        /// Reads and writes Module.Name directly; the ordinal comparison means a change in case
        /// alone still counts as a change.
        /// </summary>
        public String Name
        {
            get => Module.Name;
            set
            {
                if (string.Equals(Name, value, StringComparison.Ordinal)) return;
                Module.Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// MacA, MacB and MacC map to SinLow, SinMed and SinHigh. Convert.ToByte throws
        /// OverflowException outside 0 to 255, so setting 300 throws before the module changes or
        /// any notification is raised.
        /// </summary>
        public int MacA
        {
            get => Module.SinLow;
            set
            {
                if (MacA == value) return;
                Module.SinLow = Convert.ToByte(value);
                OnPropertyChanged((nameof(MacA)));
            }
        }

        public int MacB
        {
            get => Module.SinMed;
            set
            {
                if (MacB == value) return;
                Module.SinMed = Convert.ToByte(value);
                OnPropertyChanged(nameof(MacB));
            }
        }

        public int MacC
        {
            get => Module.SinHigh;
            set
            {
                if (MacC == value) return;
                Module.SinHigh = Convert.ToByte(value);
                OnPropertyChanged(nameof(MacC));
            }
        }

        /// <summary>
        /// Has no setter or backing field. Bindings refresh it only through the notification raised
        /// when Module is assigned.
        /// </summary>
        public string NetworkAddressText => Module.AddressAsLocalizedText();
        #endregion

        #region SignalsTable

        /// <summary>
        /// Holds the view built once in SetupSignals; Step3_Diagnostics hands this same instance to
        /// its diagnostic control, so both share one current item.
        /// </summary>
        private ICollectionView _diagSigs;
        public ICollectionView DiagnosticSignals
        {
            get => _diagSigs;
            set
            {
                if (Equals(_diagSigs, value)) return;
                _diagSigs = value;
                OnPropertyChanged(nameof(DiagnosticSignals));
            }
        }
        #endregion

        /// <summary>
        /// Always false, so the network combo bound to it stays disabled.
        /// </summary>
        public Boolean EnableComboNetwork => false;

        /// <summary>
        /// Reading this property also writes AdditionaInfo.RequestedNetwork and NetFamilyToManage,
        /// so every binding read updates them. The listed part numbers are fixed to COM_1 or COM_2
        /// in the SerialModbus family. Offline or added, any other module gets the first available
        /// network of its family; otherwise it gets the network it owns.
        /// </summary>
        public string SelectedNetwork
        {
            get
            {
                String result = "Undefined";
                if (Module.PartNumber == "RS485COM1MASTER" || Module.PartNumber == "RS485COM1SLAVE")
                {
                    AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                    AdditionaInfo.RequestedNetwork = "COM_1";
                    return "COM_1";
                }
                else if (Module.PartNumber == "RS485COM2MASTER" || Module.PartNumber == "RS485COM2SLAVE")
                {
                    AdditionaInfo.NetFamilyToManage = NetworkFamilies.ModbusRTU;
                    AdditionaInfo.RequestedNetwork = "COM_2";
                    return "COM_2";
                }
                else
                {
                    if (Modality == Modalities.Offline || Modality == Modalities.Add)
                        result = Installation.GetInstance().NetRepos.GetFirstAvailableNetworkEnum(Module.NetFamily);
                    else
                        result = Module.OwnedNetwork;

                    AdditionaInfo.RequestedNetwork = result;
                    AdditionaInfo.NetFamilyToManage = Module.NetFamily;
                    return result;
                }
            }
            // The value is not stored anywhere. The comparison calls the getter, which writes
            // AdditionaInfo again, and the notification makes bindings read the computed network
            // back.
            set
            {
                if (string.Equals(SelectedNetwork, value, StringComparison.Ordinal)) return;

                OnPropertyChanged(nameof(SelectedNetwork));
            }
        }

        /// <summary>
        /// Keys are network ids and values their localized names. Dictionary.Add throws
        /// ArgumentException on a repeated id. Offline or added, the list is filtered by the family;
        /// otherwise it holds the owned network of every configured network that has a submaster.
        /// </summary>
        public IDictionary<string, string> AvailableNetworks
        {
            get
            {
                // A new dictionary is built on every read, so each binding read gets a fresh
                // instance.
                IDictionary<string, string> result = new Dictionary<string, string>();
                IList<string> netList = null;
                if (Modality == Modalities.Offline || Modality == Modalities.Add)
                    netList = Installation.GetInstance().NetRepos.GetAllAvailableNetworkEnum(Module.NetFamily);
                else
                    netList = Installation.GetInstance().NetRepos.ConfiguredNetworks.Where(n => n.SubMaster != null).Select(n => n.SubMaster.OwnedNetwork).ToList();

                foreach (string item in netList)
                {
                    result.Add(item, item.LocalizeNetwork());
                }
                return result;
            }
        }

        /// <summary>
        /// == on the ILocation interface compares references, so a different object describing the
        /// same place still counts as a change.
        /// </summary>
        public override ILocation SelectedLocation
        {
            get { return Module.CurrentLocation; }
            set
            {
                if (Module.CurrentLocation == value) return;
                Module.CurrentLocation = value;
                OnPropertyChanged(nameof(SelectedLocation));
            }
        }

        public SubMasterBusInfo BusInfo
        {
            get { return Module.BusInfo; }
            set
            {
                if (Equals(BusInfo, value)) return;
                Module.BusInfo = value;
                OnPropertyChanged(nameof(BusInfo));
            }
        }

        #region IMVVC Methods

        /// <summary>
        /// Ignores args: any custom action opens the module's data sheet.
        /// </summary>
        public override void CustomActionResponse(WizardCustomActionArgs args)
        {
            Module.Informations.ShowDataSheet();
        }

        public override void OnWizardClosedWithConfirm()
        {
            base.OnWizardClosedWithConfirm();
        }

        /// <summary>
        /// Runs the base cleanup first, then clears Module, which raises the notifications for
        /// every property derived from it.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            this.Module = null;
        }
        #endregion
    }
}
