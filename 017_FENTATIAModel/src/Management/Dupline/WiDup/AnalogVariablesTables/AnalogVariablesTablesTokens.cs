/*
 * Defines the requests that the analog variables table manager answers, each carrying the
 * sub-master root id, and its two responses. Remove and upsert derive from the start-address
 * request, so they share its AddressModuleId. The upsert response derives from the start-address
 * response, so code that tests for the base response also accepts upsert results.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables
{
    /// <summary>A request about the table of one sub-master (the root of a wireless network).</summary>
    public abstract class AnalogVariablesTableRequest : TokenRequest
    {
        protected AnalogVariablesTableRequest(int rootId)
        {
            RootId = rootId;
        }

        public int RootId { get; }
    }

    public class AddSubmasterRequest : AnalogVariablesTableRequest
    {
        public AddSubmasterRequest(int rootId) : base(rootId) { }
    }

    public class RemoveManagedSubmasterRequest : AnalogVariablesTableRequest
    {
        public RemoveManagedSubmasterRequest(int rootId) : base(rootId) { }
    }

    /// <summary>
    /// Because RemoveManagedModuleRequest and UpsertManagedModuleRequest inherit this type, a
    /// handler must test for them before testing for this one.
    /// </summary>
    public class GetModuleVariablesStartAddressRequest : AnalogVariablesTableRequest
    {
        public GetModuleVariablesStartAddressRequest(int rootId, int addressModuleId) : base(rootId)
        {
            AddressModuleId = addressModuleId;
        }

        public int AddressModuleId { get; }
    }

    public class RemoveManagedModuleRequest : GetModuleVariablesStartAddressRequest
    {
        public RemoveManagedModuleRequest(int rootId, int addressModuleId) : base(rootId, addressModuleId) { }
    }

    public class UpsertManagedModuleRequest : GetModuleVariablesStartAddressRequest
    {
        public UpsertManagedModuleRequest(int rootId, int addressModuleId, int numBytes) : base(rootId, addressModuleId)
        {
            NumBytes = numBytes;
        }

        /// <summary>
        /// Size of the module's analog variables in bytes; it is stored as given and summed into
        /// the start addresses of the modules listed after it.
        /// </summary>
        public int NumBytes { get; }
    }

    /// <summary>
    /// Where a module's analog variables start in its sub-master's table; -1 when the module is not
    /// in the table.
    /// </summary>
    public class GetModuleVariablesStartAddressResponse : TokenResponse
    {
        public GetModuleVariablesStartAddressResponse(TokenRequest request, int startAddress) : base(request)
        {
            StartAddress = startAddress;
        }

        public int StartAddress { get; }
    }

    public class UpsertManagedModuleResponse : GetModuleVariablesStartAddressResponse
    {
        public UpsertManagedModuleResponse(TokenRequest request, int startAddress) : base(request, startAddress) { }
    }
}
