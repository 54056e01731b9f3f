/*
 * Request token describing an element to add: its ObjectId, its ObjectType and an optional lane,
 * line and position. The constructor copies each argument unchanged, so a null coordinate stays
 * null. Because the setters are internal, only this assembly can change the values afterwards.
 */
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class AddLlpElementTokenRequest : TokenRequest
    {
        #region Public Properties

        public int ObjectId { get; internal set; }

        public ObjectType ObjType { get; internal set; }

        public int? Lane { get; internal set; }

        public int? Line { get; internal set; }

        public int? Position { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public AddLlpElementTokenRequest(int objectId, ObjectType objectType, int? lane, int? line, int? position)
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
