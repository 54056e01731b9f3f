/*
 * Response to GetFirstAvailableLaneElementRequest holding lane, line and position as plain ints.
 * Unlike the update request, a coordinate here cannot be null. The constructor passes the request
 * to the TokenResponse base before setting the three values.
 */
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request;

namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response
{
    public class GetFirstAvailableLaneResponse : TokenResponse
    {
        #region Public Properties

        public int Lane { get; internal set; }

        public int Line { get; internal set; }

        public int Position { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public GetFirstAvailableLaneResponse(GetFirstAvailableLaneElementRequest request, int lane, int line, int position) : base(request)
        {
            Lane = lane;
            Line = line;
            Position = position;
        }

        #endregion Public Constructors
    }
}
