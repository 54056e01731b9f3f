/*
 * Wraps each BacnetManager map operation in a one-call extension: each method builds a token
 * through TokenFactory, hands it to ProcessToken and returns the response.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;

namespace FENTATIA.Model.Management.Bacnet
{
    public static class BacnetExtensions
    {
        /// <summary>Brings the maps up to date with the installation (new and removed elements).</summary>
        public static CompileResponse ProcessCompile(this BacnetManager manager)
        {
            // A new DefaultMapTemplatesProvider is made on every call, and the as-cast yields null
            // if ProcessToken answers with anything other than a CompileResponse.
            return manager.ProcessToken(TokenFactory.Compile(new DefaultMapTemplatesProvider())) as CompileResponse;
        }

        /// <summary>Drops what the user set and builds the maps again.</summary>
        public static TokenResponse ProcessReset(this BacnetManager manager)
        {
            // Passes an empty new list and returns the response uncast, so callers get the base
            // TokenResponse.
            return manager.ProcessToken(TokenFactory.Reset(new List<BacnetObject>()));
        }

        public static SaveResponse ProcessSave(this BacnetManager manager, IList<BacnetObject> bacnetObjectList)
        {
            return manager.ProcessToken(TokenFactory.Save(bacnetObjectList)) as SaveResponse;
        }

        public static GetBacnetObjectByInstallationIdResponse ProcessGetBacnetObjectByInstallationId(this BacnetManager manager, int? uid)
        {
            // The uid is passed through unchanged, null included, and a response of another type
            // comes back as null.
            return manager.ProcessToken(TokenFactory.GetBacnetObjectByInstallationId(uid)) as GetBacnetObjectByInstallationIdResponse;
        }
    }
}
