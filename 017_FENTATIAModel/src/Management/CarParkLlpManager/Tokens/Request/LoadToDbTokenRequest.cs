
/*
 * Request token carrying a configuration index, set by the constructor. It is built through the
 * public TokenFactory.LoadTokenRequest, whereas the save counterpart's factory method is internal.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class LoadToDbTokenRequest : TokenRequest
    {
        #region Public Properties

        public int CurrentConfigurationIndex { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public LoadToDbTokenRequest(int currentConfigurationIndex)
        {
            CurrentConfigurationIndex = currentConfigurationIndex;
        }

        #endregion Public Constructors
    }
}
