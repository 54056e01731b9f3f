/*
 * Response to GetNeighboursTokenRequest carrying a left and a right neighbour as nullable ints, so
 * either side may be null. Both have private setters and are fixed by the constructor, after the
 * request goes to the TokenResponse base.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetNeighboursTokenResponse : TokenResponse
    {
        #region Public Properties

        public int? LeftNeighbour { get; private set; }
        public int? RightNeighbour { get; private set; }

        #endregion Public Properties

        #region Public Constructors

        public GetNeighboursTokenResponse(GetNeighboursTokenRequest request, int? leftNeighbour, int? rightNeighbour) : base(request)
        {
            LeftNeighbour = leftNeighbour;
            RightNeighbour = rightNeighbour;
        }

        #endregion Public Constructors
    }
}
