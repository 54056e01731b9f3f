/*
 * Asynchronous request token, deriving from TokenRequestAsync unlike the other requests here. It
 * carries a dialog helper that is fixed once constructed.
 */
using Enums = FENTATIA.Model.Management.ConfigurationCompile;
using Sys = FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileSetDialogHelperRequest : TokenRequestAsync
    {
        public ConfigurationCompileSetDialogHelperRequest(IDialog iDiag)
        {
            DialogHelper = iDiag;
        }

        public IDialog DialogHelper { get; private set; }
    }
}
