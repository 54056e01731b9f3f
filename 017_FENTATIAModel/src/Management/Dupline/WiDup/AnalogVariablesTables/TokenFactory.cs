/*
 * Builds the analog variables table requests and returns each as a plain TokenRequest, so callers
 * can pass them to the manager without naming the concrete request types; arguments are passed
 * through unchecked.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables
{
    public static class TokenFactory
    {
        public static TokenRequest GetModuleVariablesStartAddressRequest(int rootId, int addressModuleId)
        {
            return new GetModuleVariablesStartAddressRequest(rootId, addressModuleId);
        }

        /// <summary>
        /// Once processed, the upsert both adds or resizes the module and answers its start
        /// address.
        /// </summary>
        public static TokenRequest UpsertManagedModuleRequest(int rootId, int addressModuleId, int numBytes)
        {
            return new UpsertManagedModuleRequest(rootId, addressModuleId, numBytes);
        }

        public static TokenRequest AddSubmasterRequest(int rootId)
        {
            return new AddSubmasterRequest(rootId);
        }

        public static TokenRequest RemoveManagedModuleRequest(int rootId, int addressModuleId)
        {
            return new RemoveManagedModuleRequest(rootId, addressModuleId);
        }

        public static TokenRequest RemoveManagedSubmasterRequest(int rootId)
        {
            return new RemoveManagedSubmasterRequest(rootId);
        }
    }
}
