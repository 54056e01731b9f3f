/*
 * Keeps the module list of one network, its type, address and power-consumption info, and the
 * submaster that owns it. Modules are identified by UId, not by reference: adding refuses a UId
 * already present, and removing drops every module with that UId. Each instance takes a fresh UId
 * from the shared UniqueIdentifierHelper when it is built, and ResetUId can replace that with a
 * restored one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// A wired or wireless network of the installation: its modules, and the sub-master that owns
    /// it, whose owned-network name the network takes as its own.
    /// </summary>
    public class Network : INetwork
    {
        private readonly List<IModule> _modules;
        private string _name;

        public Network(string name, NetworkTypes networkType, int networkAddress)
        {
            _modules = new List<IModule>();
            _name = name;
            NetworkType = networkType;
            NetworkAddress = networkAddress;
            // Power consumption comes from FactoryBaseInfo by network type and stays the same
            // object for the instance's life. Reset only zeroes its current value.
            PowerConsumption = FactoryBaseInfo.GetBaseInfoNetworkPowerConsumption(networkType);

            ResetUId();
        }

        /// <summary>
        /// The name is copied from the submaster's OwnedNetwork once, at construction, and a later
        /// ChangeOwner does not update it. A null submaster throws before SubMaster is set.
        /// </summary>
        public Network(IModuleSubMasterBase subMaster, NetworkTypes networkType, int networkAddress)
            : this(subMaster.OwnedNetwork, networkType, networkAddress)
        {
            SubMaster = subMaster;
        }

        #region Properties

        public NetworkTypes NetworkType { get; }
        public int NetworkAddress { get; }
        public IModuleSubMasterBase SubMaster { get; private set; }
        public BaseInfo PowerConsumption { get; }

        #endregion //Properties

        #region IIdentificable

        /// <inheritdoc />
        public int UId { get; private set; }

        /// <inheritdoc />
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                // The event fires only on a real change, and this setter leaves IsNameDirty
                // untouched.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
            }
        }

        /// <inheritdoc />
        public string GetDefaultName => Name;

        /// <inheritdoc />
        public ElementFamilies Family => ElementFamilies.Network;

        /// <inheritdoc />
        public bool IsNameDirty { get; set; }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public void ResetUId(int? uId = null)
        {
            UId = uId ?? UniqueIdentifierHelper.GetInstance().GetNewId();
        }

        #endregion //IIdentificable

        #region INetwork

        /// <inheritdoc />
        public IList<IModule> GetModules() => _modules.ToList();

        /// <inheritdoc />
        public bool AddModule(IModule moduleToAdd)
        {
            if (moduleToAdd == null || _modules.Any(m => m.UId == moduleToAdd.UId))
                return false;

            _modules.Add(moduleToAdd);
            return true;
        }

        /// <inheritdoc />
        public bool RemoveModule(IModule moduleToRemove)
        {
            if (moduleToRemove == null)
                return false;

            return _modules.RemoveAll(m => m.UId == moduleToRemove.UId) > 0;
        }

        /// <inheritdoc />
        public bool Manages(IModule module) => module != null && _modules.Any(m => m.UId == module.UId);

        /// <inheritdoc />
        public bool IsManagedBy(IModuleSubMasterBase subMaster) => subMaster != null && SubMaster == subMaster;

        /// <inheritdoc />
        public void ChangeOwner(IModuleSubMasterBase subMaster)
        {
            SubMaster = subMaster;
        }

        /// <inheritdoc />
        public void Reset()
        {
            // Keeps the owner, name and UId. Only the modules and the consumed current are
            // cleared.
            _modules.Clear();

            if (PowerConsumption != null)
            {
                PowerConsumption.ValueCurrent = 0;
            }
        }

        #endregion //INetwork
    }
}
