/*
 * Reply holding a parent id that starts as null and can be set only from inside the assembly, so
 * it stays null when no parent was set.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses
{
    public class GetNodeParentResponse : TokenResponse
    {
        public int? ParentElementId { get; internal set; }

        public GetNodeParentResponse(TokenRequest request)
            : base(request)
        {
            ParentElementId = null;
        }
    }
}
