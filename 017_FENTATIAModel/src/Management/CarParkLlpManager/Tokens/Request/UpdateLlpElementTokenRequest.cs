using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class UpdateLlpElementTokenRequest : TokenRequest
    {
        #region Public Properties

        public int ObjectId { get; internal set; }

        /// <summary>
        /// Tells the handler whether the ID refers to a module, root, lane or line.
        /// </summary>
        public ObjectType ObjType { get; internal set; }

        /// <summary>
        /// Null lane, line or position is passed through unchanged to the handler.
        /// </summary>
        public int? Lane { get; internal set; }

        public int? Line { get; internal set; }

        public int? Position { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public UpdateLlpElementTokenRequest(int objectId, ObjectType objectType, int? lane, int? line, int? position)
        {
            ObjectId = objectId;
            ObjType = objectType;
            Lane = lane;
            Line = line;
            Position = position;
        }

        #endregion Public Constructors
    }
}
