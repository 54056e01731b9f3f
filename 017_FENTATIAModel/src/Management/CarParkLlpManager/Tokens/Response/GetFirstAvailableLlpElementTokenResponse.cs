/*
 * Response to GetFirstAvailableLlpElementTokenRequest holding lane, line and position as ints,
 * plus MaxAvailablePosition. All four are set once in the constructor, after the request is passed
 * to the TokenResponse base. They are taken positionally as lane, line, position, max, so swapping
 * two of these same-typed arguments still compiles.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetFirstAvailableLlpElementTokenResponse : TokenResponse
    {
        #region Public Properties

        public int Lane { get; internal set; }

        public int Line { get; internal set; }

        public int Position { get; internal set; }
        public int MaxAvailablePosition { get; internal set; }


        #endregion Public Properties

        #region Public Constructors

        public GetFirstAvailableLlpElementTokenResponse(GetFirstAvailableLlpElementTokenRequest request, int lane, int line, int position, int maxAvailablePosition) : base(request)
        {
            Lane = lane;
            Line = line;
            Position = position;
            MaxAvailablePosition = maxAvailablePosition;
        }

        #endregion Public Constructors
    }
}
