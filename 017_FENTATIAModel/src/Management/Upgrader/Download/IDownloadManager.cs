using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Management.Upgrader.Download
{
    /// <summary>
    /// Contract that manages the download of the upgrade packages
    /// </summary>
    public interface IDownloadManager
    {
        /// <summary>
        /// Process the token request and build the response
        /// </summary>
        /// <param name="token">Token requested by the upgrader</param>
        /// <returns>Response made from the token request</returns>
        TokenResponse ProcessToken(TokenRequest token);
    }
}
