using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Tokens.Request
{
    /// <summary>
    /// Applies the last checked import to the installation, on the network of the sub-master.
    /// </summary>
    public class ConfirmRequest : TokenRequest
    {
        public ConfirmRequest(IModuleSubMasterBase subMaster)
        {
            SubMaster = subMaster;
        }

        public IModuleSubMasterBase SubMaster { get; }
    }
}
