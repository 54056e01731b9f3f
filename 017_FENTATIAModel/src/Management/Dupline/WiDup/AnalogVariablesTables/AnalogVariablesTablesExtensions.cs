
/*
 * Extension methods on AnalogVariableTableManager. Each one builds a request token through
 * TokenFactory from a root id and, where needed, a module id. It hands the token to the manager's
 * ProcessToken and returns the reply, and the first two narrow that reply to a specific response
 * type.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables
{
    public static class AnalogVariablesTablesExtensions
    {
        public static GetModuleVariablesStartAddressResponse ProcessGetModuleVariablesStartAddress(
            this AnalogVariableTableManager manager,
            int rootId, int addressModuleId)
        {
            TokenRequest req = TokenFactory.GetModuleVariablesStartAddressRequest(rootId, addressModuleId);
            // The as cast gives null instead of throwing when ProcessToken returns a response of
            // any other type, so callers must check for null before reading the result.
            return manager.ProcessToken(req) as GetModuleVariablesStartAddressResponse;
        }

        public static UpsertManagedModuleResponse ProcessUpsertManagedModule(this AnalogVariableTableManager manager,
            int rootId, int addressModuleId, int numBytes)
        {
            TokenRequest req = TokenFactory.UpsertManagedModuleRequest(rootId, addressModuleId, numBytes);
            return manager.ProcessToken(req) as UpsertManagedModuleResponse;
        }

        /// <summary>
        /// This method and the two after it return the plain TokenResponse without narrowing it to
        /// a specific type.
        /// </summary>
        public static TokenResponse ProcessAddManagedSubmaster(this AnalogVariableTableManager manager, int rootId)
        {
            return manager.ProcessToken(TokenFactory.AddSubmasterRequest(rootId));
        }

        public static TokenResponse ProcessRemoveManagedModule(this AnalogVariableTableManager manager, int rootId,
            int addressModuleId)
        {
            return manager.ProcessToken(TokenFactory.RemoveManagedModuleRequest(rootId, addressModuleId));
        }

        public static TokenResponse RemoveManagedSubmasterRequest(this AnalogVariableTableManager manager, int rootId)
        {
            return manager.ProcessToken(TokenFactory.RemoveManagedSubmasterRequest(rootId));
        }
    }
}
