/*
 * Response to GetFirstAvailableLineElementRequest with the same lane, line and position shape as
 * GetFirstAvailableLaneResponse. The constructor forwards the request to the TokenResponse base,
 * then copies the three ints in argument order.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetFirstAvailableLineResponse : TokenResponse
    {
        #region Public Properties

        public int Lane { get; internal set; }

        public int Line { get; internal set; }

        public int Position { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public GetFirstAvailableLineResponse(GetFirstAvailableLineElementRequest request, int lane, int line, int position) : base(request)
        {
            Lane = lane;
            Line = line;
            Position = position;
        }

        #endregion Public Constructors
    }
}
