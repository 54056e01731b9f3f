/*
 * Keeps three address pools for one Dupline network and hands their addresses to the items a
 * compile asks for. Every request names a kind, and GetPool turns that kind into the module, input
 * or output pool. The set, get, free-list, release and listing methods all go through GetPool, so
 * an unknown kind always meets an empty list. When a compile stops, UpdateInfo refreshes the usage
 * counts from the pools. The load is the share of used addresses in the fullest pool, and Reset
 * clears both the base state and every address.
 */
namespace FENTATIA.Model.Management.ConfigurationCompile
{
    using System.Collections.Generic;
    using System.Linq;
    using Tokens.Requests;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;

    /// <summary>
    /// The address pools of one Dupline network (module addresses, input and output channels, as
    /// AddressListFactory sizes them for the network type), the items each address is given to,
    /// and the network's usage and live readings.
    /// </summary>
    internal class AddressManagerDupline : AddressManager
    {
        /// <summary>
        /// Both the pools and the usage infos depend on the network type alone; the Info properties
        /// hold whatever FactoryBaseInfo returns.
        /// </summary>
        public AddressManagerDupline(INetwork network) : base(network.Name)
        {
            NetworkType = network.NetworkType;
            ModuleAddresses = AddressListFactory.GetModuleAddress(NetworkType);
            InputChannels = AddressListFactory.GetInputChannels(NetworkType);
            OutputChannels = AddressListFactory.GetOutputChannels(NetworkType);
            InfoModuleAddress = FactoryBaseInfo.GetBaseInfoModuleAddress(NetworkType);
            InfoInputChannels = FactoryBaseInfo.GetBaseInfoInputChannels(NetworkType);
            InfoOutputChannels = FactoryBaseInfo.GetBaseInfoOutputChannels(NetworkType);
            var consumption = FactoryBaseInfo.GetBaseInfoNetworkPowerConsumption(NetworkType);
            // The live current's third argument is the consumption's ValueMax, or 0 when no
            // consumption info comes back for this network type; voltage and pulldown level pass 0
            // there.
            InfoLiveCurrent = new BaseInfo("Network.LiveCurrent", 0, consumption?.ValueMax ?? 0, ModelLabels.CurrentMA);
            InfoLiveVoltage = new BaseInfo("Network.LiveVoltage", 0, 0, ModelLabels.VoltageVolt);
            InfoLivePulldownLevel = new BaseInfo("Network.LivePulldownLevel", 0, 0, ModelLabels.VoltageVolt);
        }

        public NetworkTypes NetworkType { get; }

        public IList<Address> ModuleAddresses { get; }
        public IList<Address> InputChannels { get; }
        public IList<Address> OutputChannels { get; }

        public BaseInfo InfoModuleAddress { get; }
        public BaseInfo InfoInputChannels { get; }
        public BaseInfo InfoOutputChannels { get; }
        public BaseInfo InfoLiveCurrent { get; }
        public BaseInfo InfoLiveVoltage { get; }
        public BaseInfo InfoLivePulldownLevel { get; }

        /// <summary>
        /// Counts the addresses in use into the usage infos.
        /// </summary>
        public void UpdateInfo()
        {
            // Each count is the number of addresses whose IsFree is false; an info that is null is
            // skipped and gets no count.
            if (InfoModuleAddress != null)
                InfoModuleAddress.ValueCurrent = ModuleAddresses.Count(a => !a.IsFree);
            if (InfoInputChannels != null)
                InfoInputChannels.ValueCurrent = InputChannels.Count(a => !a.IsFree);
            if (InfoOutputChannels != null)
                InfoOutputChannels.ValueCurrent = OutputChannels.Count(a => !a.IsFree);
        }

        /// <summary>
        /// The pool a request is about; cable and repeater channels have no pool of their own here.
        /// </summary>
        private IList<Address> GetPool(KindOfRequest kind)
        {
            switch (kind)
            {
                case KindOfRequest.ModuleAddress: return ModuleAddresses;
                case KindOfRequest.InputChannel: return InputChannels;
                case KindOfRequest.OutputChannel: return OutputChannels;
                // A fresh empty list: a set request on it returns NotAvailable, a free or full
                // address list comes back empty, and anything added to it is not kept.
                default: return new List<Address>();
            }
        }

        /// <summary>
        /// Gives the item the requested address, or keeps the one it already has, or the first free
        /// one; NotAvailable when the requested address is not in the pool or the pool is full.
        /// </summary>
        public override AddressRequestStatuses ProcessSetAddressRequest(ConfigurationCompileSetAddressRequest request)
        {
            var pool = GetPool(request.Request);
            var item = new Address.AddressedItem { UId = request.TargetInstallationId, ConsumedContext = request.ConsumedSignalPositionString };

            Address address;
            // With a requested value, the address is found by Value alone and IsFree is not
            // checked, so an address that already holds items gets this one too. For example, in a
            // pool of values 1 to 4, a request for 3 takes address 3, while a request for 9 finds
            // nothing. Without a requested value, an address for which IsAddressed(item) is true
            // is preferred over the first free one.
            if (request.RequestedAddressValue.HasValue)
                address = pool.FirstOrDefault(a => a.Value == request.RequestedAddressValue.Value);
            else
                address = pool.FirstOrDefault(a => a.IsAddressed(item)) ?? pool.FirstOrDefault(a => a.IsFree);

            // The only failure is a null address: the value is missing from the pool, or there is
            // no matching address and none is free.
            if (address == null)
                return AddressRequestStatuses.NotAvailable;
            address.AddItem(item);
            return AddressRequestStatuses.Assigned;
        }

        public override AddressRequestStatuses RecoverAddressFromPrevious(ConfigurationCompileSetAddressRequest request)
        {
            // Recovery takes exactly the set path, so a saved requested value is honoured the same
            // way and a missing one falls back to reuse or to the first free address.
            return ProcessSetAddressRequest(request);
        }

        public override int ProcessGetAddressRequest(ConfigurationCompileGetAddressRequest getAddressRequest)
        {
            // Only the element id is filled in for the lookup; a kind outside the three pools
            // searches an empty list.
            return GetAllocatedAddress(GetPool(getAddressRequest.Kind), new Address.AddressedItem { UId = getAddressRequest.ElementId });
        }

        public override IEnumerable<int> GetFreeAddresses(ConfigurationCompileGetFreeAddressListRequest getFreeAddressRequest)
        {
            // Any constraint other than Default bypasses the request's kind, which is used again
            // only for constraints the switch below does not name.
            if (getFreeAddressRequest.DuplineContraint != DuplineChannelContraint.Default)
                return GetDuplineAddressesDuplineConstraint(getFreeAddressRequest);
            return GetFreeAddress(GetPool(getFreeAddressRequest.Kind));
        }

        /// <summary>
        /// The free channels of the kind the constraint names (input or output side).
        /// </summary>
        public override IEnumerable<int> GetDuplineAddressesDuplineConstraint(ConfigurationCompileGetFreeAddressListRequest getFreeAddresses)
        {
            switch (getFreeAddresses.DuplineContraint)
            {
                // Keypad and the cabinet constraints draw from the same input or output channel
                // pool as the plain constraints.
                case DuplineChannelContraint.Input:
                case DuplineChannelContraint.CabinetInput:
                case DuplineChannelContraint.Keypad:
                    return GetFreeAddress(InputChannels);
                case DuplineChannelContraint.Output:
                case DuplineChannelContraint.CabinetOutput:
                    return GetFreeAddress(OutputChannels);
                default:
                    return GetFreeAddress(GetPool(getFreeAddresses.Kind));
            }
        }

        public override bool ReleaseAddress(ConfigurationCompileReleaseAddressRequest request)
        {
            return ReleaseAddressedElement(GetPool(request.Kind), request.ElementIdToFree);
        }

        public override IEnumerable<int> GetAddress(ConfigurationCompileGetAllAddressListRequest request)
        {
            return GetAddress(GetPool(request.Kind)).Select(a => a.Value).ToList();
        }

        public override IEnumerable<KeyValuePair<int, bool>> GetAddressWithUse(ConfigurationCompileGetAllAddressListRequest request)
        {
            // True marks an address in use, the reverse of IsFree; the list is built on each call.
            return GetPool(request.Kind).Select(a => new KeyValuePair<int, bool>(a.Value, !a.IsFree)).ToList();
        }

        /// <summary>
        /// The load of the fullest pool: below 50% Light, below 75% Average, below 95% Heavy, else Max.
        /// </summary>
        protected override NetworkLoad OnGetLoad()
        {
            // Empty pools are dropped so no count is divided by zero, and with none left the load
            // is 0, which is Light. For example, 10 of 40 modules and 60 of 80 inputs in use give
            // 25 and 75; the maximum, 75, is not below 75, so the load is Heavy.
            var pools = new[] { ModuleAddresses, InputChannels, OutputChannels }.Where(p => p.Count > 0).ToList();
            var percentage = pools.Count == 0 ? 0 : pools.Max(p => 100.0 * p.Count(a => !a.IsFree) / p.Count);
            if (percentage < 50) return NetworkLoad.Light;
            if (percentage < 75) return NetworkLoad.Average;
            if (percentage < 95) return NetworkLoad.Heavy;
            return NetworkLoad.Max;
        }

        protected override void OnCompileStart()
        {
        }

        protected override void OnCompileStop()
        {
            // The usage counts are refreshed once the compile has stopped assigning addresses.
            UpdateInfo();
        }

        public override void Reset()
        {
            // The base reset runs before each address of the three pools is reset.
            base.Reset();
            foreach (var address in ModuleAddresses.Concat(InputChannels).Concat(OutputChannels))
                address.Reset();
        }
    }
}
