using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Management.Upgrader.Rule
{
    /// <summary>
    /// Contract that manage the upgrade depending on opportune rule define
    /// </summary>
    public interface IRuleManager
    {
        /// <summary>
        /// Process the token request and process the response
        /// </summary>
        /// <param name="token">Token requested by upgrader client</param>
        /// <returns>Response written on rule applied</returns>
        TokenResponse ProcessToken(TokenRequest token);
    }
}
