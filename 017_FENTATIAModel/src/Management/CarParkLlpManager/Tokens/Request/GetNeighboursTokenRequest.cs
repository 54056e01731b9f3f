
/*
 * Request carrying one module id, fixed by a private setter. GetNeighboursTokenResponse answers it
 * with two nullable neighbours.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class GetNeighboursTokenRequest : TokenRequest
    {
        public int ModuleIdToCheck { get; private set; }

        public GetNeighboursTokenRequest(int moduleIdToCheck)
        {
            ModuleIdToCheck = moduleIdToCheck;
        }
    }
}
