/*
 * An abstract per-network address allocator: subclasses implement setting, getting, releasing and
 * listing addresses, plus the load and compile hooks. This base class keeps the network name and
 * compiling flag, and offers static helpers that work over a collection of Address objects.
 * CompileStart and CompileStop set IsCompiling before calling the subclass hook, so the hook
 * already sees the new value. Reset clears only the network name.
 */
namespace FENTATIA.Model.Management.ConfigurationCompile
{
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Tokens.Requests;
    using FENTATIA.Model.Common;

    internal abstract class AddressManager
    {
        public abstract AddressRequestStatuses ProcessSetAddressRequest(ConfigurationCompileSetAddressRequest request);

        public abstract AddressRequestStatuses RecoverAddressFromPrevious(ConfigurationCompileSetAddressRequest request);

        public abstract int ProcessGetAddressRequest(ConfigurationCompileGetAddressRequest getAddressRequest);

        public abstract IEnumerable<int> GetFreeAddresses(ConfigurationCompileGetFreeAddressListRequest getFreeAddressRequest);

        public abstract IEnumerable<int> GetDuplineAddressesDuplineConstraint(ConfigurationCompileGetFreeAddressListRequest getFreeAddresses);

        public abstract bool ReleaseAddress(ConfigurationCompileReleaseAddressRequest request);

        public abstract IEnumerable<int> GetAddress(ConfigurationCompileGetAllAddressListRequest request);

        public abstract IEnumerable<KeyValuePair<int, bool>> GetAddressWithUse(ConfigurationCompileGetAllAddressListRequest request);

        protected abstract NetworkLoad OnGetLoad();
        protected abstract void OnCompileStart();
        protected abstract void OnCompileStop();

        /// <summary>
        /// Gets a value indicating whether this instance is compiling.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is compiling; otherwise, <c>false</c>.
        /// </value>
        public bool IsCompiling { get; protected set; }

        /// <summary>
        /// Gets the name of the network
        /// </summary>
        public string NetworkName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressManager"/> class.
        /// </summary>
        /// <param name="netName">Name of the net.</param>
        protected AddressManager(string netName)
        {
            NetworkName = netName;
        }

        /// <summary>
        /// Returns the value of the first address that IsAddressed matches. With a context, both id
        /// and context must match, ignoring case. Without one, any item with the id matches. A null
        /// collection or no match gives Address.InvalidAddress (-1).
        /// </summary>
        protected static int GetAllocatedAddress(IEnumerable<Address> address, Address.AddressedItem itemToSearch)
        {
            if (address == null)
            {
                return Address.InvalidAddress;
            }

            var result = address.FirstOrDefault(a => a.IsAddressed(itemToSearch));

            if (result == null)
            {
                return Address.InvalidAddress;
            }

            return result.Value;
        }

        /// <summary>
        /// Only addresses with no items count as free; ToList takes a snapshot, so later
        /// allocations don't change the returned values.
        /// </summary>
        protected static IEnumerable<int> GetFreeAddress(IEnumerable<Address> address)
        {
            return address.Where(a => a.IsFree).Select(a => a.Value).ToList();
        }

        protected static IEnumerable<Address> GetAddress(IEnumerable<Address> address)
        {
            // The list is new but holds the same Address objects, so changes to their items stay
            // visible to the caller.
            return address.Select(a => a).ToList();
        }

        protected static bool ReleaseAddressedElement(IEnumerable<Address> addresses, int elementIdToFree)
        {
            var result = false;

            foreach (var address in addresses)
            {
                // The |= keeps visiting every address, so the id is removed from all of them, not
                // only the first. For example, id 5 held on addresses 3 and 7 frees both and
                // returns true.
                result |= address.Remove(elementIdToFree);
            }

            return result;
        }

        #region PROPERTIES

        #region IModelManager Implementation

        /// <summary>
        /// Calls the subclass hook on every read; nothing is cached.
        /// </summary>
        public NetworkLoad Load => OnGetLoad();

        public virtual void Reset()
        {
            NetworkName = string.Empty;
        }

        #endregion IModelManager Implementation

        internal void CompileInit()
        {
        }

        internal void CompileStart()
        {
            IsCompiling = true;
            OnCompileStart();
        }

        internal void CompileStop()
        {
            IsCompiling = false;
            OnCompileStop();
        }
    #endregion PROPERTIES
    }
}
