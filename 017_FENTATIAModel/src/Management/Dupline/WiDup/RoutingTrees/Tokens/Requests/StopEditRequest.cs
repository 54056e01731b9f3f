/*
 * Request to end editing a root's tree with either Save or Cancel. Unlike RootElementId, Strategy
 * has a public setter, so it can still be changed after construction.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class StopEditRequest : TokenRequest
    {
        public StopEditRequest(int rootId, StopStrategies strategy)
        {
            Strategy = strategy;
            RootElementId = rootId;
        }

        public enum StopStrategies
        {
            Save,
            Cancel
        }

        public int RootElementId { get; private set; }

        public StopStrategies Strategy { get; set; }
    }
}
