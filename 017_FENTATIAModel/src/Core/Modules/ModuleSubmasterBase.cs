using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// Base of the submaster modules: a module that drives a bus network (wired or wireless
    /// Dupline, LoRa, Modbus) named by OwnedNetwork, for example "Network_1", in the working mode
    /// Mode, with the settings of its bus in BusInfo.
    /// </summary>
    internal abstract class ModuleSubmasterBase : Core.Module, IModuleSubMasterBase
    {
        private SubMasterBusInfo _busInfo;
        private SubMasterModes _mode;
        private string _ownedNetwork;

        protected ModuleSubmasterBase(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, nf, string.Empty)
        {
        }

        protected ModuleSubmasterBase(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, restoredUid, nf, string.Empty)
        {
        }

        public SubMasterBusInfo BusInfo
        {
            get { return _busInfo; }
            set
            {
                if (ReferenceEquals(_busInfo, value))
                    return;
                _busInfo = value;
                OnPropertyChanged(nameof(BusInfo));
            }
        }

        public SubMasterModes Mode
        {
            get { return _mode; }
            set
            {
                if (_mode == value)
                    return;
                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        /// <summary>
        /// The network the submaster drives; the network repository assigns it when the
        /// submaster is inserted or restored.
        /// </summary>
        public string OwnedNetwork
        {
            get { return _ownedNetwork; }
            set
            {
                if (_ownedNetwork == value)
                    return;
                _ownedNetwork = value;
                OnPropertyChanged(nameof(OwnedNetwork));
            }
        }
    }
}
