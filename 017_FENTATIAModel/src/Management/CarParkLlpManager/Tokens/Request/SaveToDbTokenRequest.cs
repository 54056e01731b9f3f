
/*
 * Request token carrying a configuration index, set by the constructor. Its factory method,
 * TokenFactory.SaveTokenRequest, is internal, unlike LoadTokenRequest.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class SaveToDbTokenRequest : TokenRequest
    {
        #region Public Properties

        public int CurrentConfigurationIndex { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public SaveToDbTokenRequest(int currentConfigurationIndex)
        {
            CurrentConfigurationIndex = currentConfigurationIndex;
        }

        #endregion Public Constructors
    }
}
