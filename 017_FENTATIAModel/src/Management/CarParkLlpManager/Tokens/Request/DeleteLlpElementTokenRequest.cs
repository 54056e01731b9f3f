/*
 * Request token carrying the ObjectId of the element to delete.
 * TokenFactory.DeleteLlpElementTokenRequest builds it from the id it receives.
 */
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class DeleteLlpElementTokenRequest : TokenRequest
    {
        #region Public Properties

        public int ObjectId { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public DeleteLlpElementTokenRequest(int objectId)
        {
            ObjectId = objectId;
        }

        #endregion Public Constructors
    }
}
