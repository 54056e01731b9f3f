using System.Collections.Generic;

namespace FENTATIA.Model.Management.Relationships.Tokens.Response
{
    /// <summary>
    /// The relationships of the manager (the instances it keeps, so a change to one is kept) and,
    /// by signal id, the name of the relationship each signal is linked to.
    /// </summary>
    public class GetRelationshipsResponse : TokenResponse
    {
        public IList<Relationship> RelationshipList { get; }

        public IDictionary<int, string> SignalsWithRelationship { get; }

        public GetRelationshipsResponse(TokenRequest request, IList<Relationship> relationshipList, IDictionary<int, string> signalsWithRelationship)
            : base(request)
        {
            RelationshipList = relationshipList;
            SignalsWithRelationship = signalsWithRelationship;
        }
    }
}
