/*
 * Wraps an IModule as a grid row and exposes its identifier, SIN, part number, name, network,
 * location and image path for binding and filtering. Most display properties read the wrapped
 * module live. Setting Module or IsSubMaster raises PropertyChanged for every property that
 * depends on it. The sub-master flag, fixed by which constructor is used, decides how NetworkName
 * finds the network.
 */
namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using System;
    using System.ComponentModel;

    public class InstallationCandidateViewModel : INotifyPropertyChanged
    {
        private bool _isSubMaster;
        private IModule _module;
        protected string _imagePath;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Resolves the helper singleton on every access.
        /// </summary>
        protected FENTATIA.Model.Helpers.DescriptiveInformationHelper PartNumberHelper { get { return FENTATIA.Model.Helpers.DescriptiveInformationHelper.GetInstance(); } }

        /// <summary>
        /// The sub-master overload sets the flag, so NetworkName reads OwnedNetwork directly from
        /// this module.
        /// </summary>
        public InstallationCandidateViewModel(IModuleSubMaster candidateSubMaster)
        {
            _isSubMaster = true;
            _module = candidateSubMaster;
            // The image path is computed once from the raw part number and is not recomputed when
            // Module is later replaced.
            _imagePath = FENTATIA.Model.Helpers.DescriptiveInformationHelper.GetModuleImagePathByPartNumber(_module.PartNumber);
        }

        public InstallationCandidateViewModel(IModule candidateModule)
        {
            _isSubMaster = false;
            _module = candidateModule;
            _imagePath = FENTATIA.Model.Helpers.DescriptiveInformationHelper.GetModuleImagePathByPartNumber(_module.PartNumber);
        }

        public int Id { get => _module.UId; }
        public bool IsSubMaster
        {
            get => _isSubMaster;
            set
            {
                // NetworkName is also notified because its lookup branch depends on this flag.
                if (_isSubMaster != value)
                {
                    _isSubMaster = value;
                    OnPropertyChanged(nameof(NetworkName));
                    OnPropertyChanged(nameof(IsSubMaster));
                }
            }
        }
        public IModule Module
        {
            get => _module;
            set
            {
                // Every derived getter reads _module directly, so replacing it raises a
                // notification for each of them.
                if (_module != value)
                {
                    _module = value;
                    OnPropertyChanged(nameof(Id));
                    OnPropertyChanged(nameof(Sin));
                    OnPropertyChanged(nameof(PartNumber));
                    OnPropertyChanged(nameof(Name));
                    OnPropertyChanged(nameof(NetworkName));
                    OnPropertyChanged(nameof(LocationName));
                    OnPropertyChanged(nameof(Module));
                }
            }
        }
        public string Sin { get => _module.FormattedSin; }
        /// <summary>
        /// Underscores are shown as hyphens, for example "AB_12" is displayed as "AB-12".
        /// </summary>
        public string PartNumber { get => _module.PartNumber.Replace('_', '-'); }
        public string Name { get => _module.Name; }
        /// <summary>
        /// A sub-master reports its own OwnedNetwork. Any other module reaches the owning
        /// sub-master through its network. When the flag is true, the cast requires _module to
        /// implement IModuleSubMaster. The result is passed through LocalizeNetwork for display.
        /// </summary>
        public string NetworkName
        {
            get
            {
                string networkName = "Undefined";
                if(_isSubMaster)
                {
                    networkName = ((IModuleSubMaster) _module).OwnedNetwork;
                }
                else
                {
                    networkName = _module.GetNetwork().SubMaster.OwnedNetwork;
                }
                return networkName.LocalizeNetwork();
            }
        }
        public string LocationName { get => _module.CurrentLocation.Name; }
        /// <summary>
        /// Can override the path computed at construction, and notifies only on an actual change.
        /// </summary>
        public string ImagePath
        {
            get => _imagePath;
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged(nameof(ImagePath));
                }
            }
        }
    }
}
