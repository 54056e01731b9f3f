/*
 * Wraps an IModule as a grid row. Its read-only properties format the module's identifier, part
 * number, name, network and location for display and filtering. A flag set by the constructor that
 * was used records whether the module is a sub-master, and that flag decides how NetworkName is
 * reached. The module image path is looked up once from the part number at construction.
 */
using System;
using System.ComponentModel;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    public class InstallationCandidateViewModel : INotifyPropertyChanged
    {
        bool _isSubMaster;

        IModule _module;

        protected String _imagePath;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected DescriptiveInformationHelper PartNumberHelper { get { return DescriptiveInformationHelper.GetInstance(); } }

        public InstallationCandidateViewModel(IModuleSubMaster candidateSubMaster)
        {
            // NetworkName relies on this flag to cast _module to IModuleSubMaster, so setting
            // IsSubMaster to true later requires a sub-master module.
            _isSubMaster = true;

            _module = candidateSubMaster;

            // Computed only here. Replacing Module later does not recompute it or raise ImagePath.
            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(_module.PartNumber);
        }

        public InstallationCandidateViewModel(IModule candidateModule)
        {
            _isSubMaster = false;

            _module = candidateModule;

            _imagePath = DescriptiveInformationHelper.GetModuleImagePathByPartNumber(_module.PartNumber);
        }

        public int Id { get { return _module.UId; } }

        public bool IsSubMaster
        {
            get { return _isSubMaster; }

            set
            {
                // A change raises NetworkName as well, because the flag selects which network
                // lookup that property uses.
                if (_isSubMaster != value)
                {
                    _isSubMaster = value;
                    OnPropertyChanged("NetworkName");
                    OnPropertyChanged("IsSubMaster");
                }
            }
        }

        public IModule Module
        {
            get { return _module; }

            set
            {
                // Notifies every property derived from _module so bound cells refresh together.
                if (_module != value)
                {
                    _module = value;
                    OnPropertyChanged("Id");
                    OnPropertyChanged("Sin");
                    OnPropertyChanged("PartNumber");
                    OnPropertyChanged("Name");
                    OnPropertyChanged("NetworkName");
                    OnPropertyChanged("LocationName");
                    OnPropertyChanged("Module");
                }
            }
        }

        public string Sin { get { return _module.FormattedSin; } }

        /// <summary>
        /// Underscores become hyphens for display: "AB_12" is shown as "AB-12".
        /// </summary>
        public string PartNumber { get { return _module.PartNumber.Replace('_', '-'); } }

        public string Name { get { return _module.Name; } }

        public string NetworkName
        {
            get
            {
                string network = "Undefined";

                // A sub-master reports the network it owns.
                if (_isSubMaster)
                {
                    network = ((IModuleSubMaster)_module).OwnedNetwork;
                }
                else
                {
                    // Any other module goes through its network's sub-master to report that
                    // sub-master's owned network. Either way, the name is localized before it is
                    // returned.
                    network = _module.GetNetwork().SubMaster.OwnedNetwork;
                }

                return network.LocalizeNetwork();
            }
        }

        /// <summary>
        /// Reads the module's current location name at each access, so it follows location changes
        /// without any notification.
        /// </summary>
        public string LocationName { get { return _module.CurrentLocation.Name; } }

        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }
    }
}
