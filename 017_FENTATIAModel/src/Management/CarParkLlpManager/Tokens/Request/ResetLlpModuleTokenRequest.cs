
/*
 * Request token addressing a module by lane, line and position. All three are required ints here,
 * unlike the nullable coordinates of UpdateLlpElementTokenRequest.
 * TokenFactory.ResetLlpModuleTokenRequest passes its arguments straight through in the same order.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class ResetLlpModuleTokenRequest : TokenRequest
    {
        #region Public Properties

        public int Lane { get; internal set; }

        public int Line { get; internal set; }

        public int Position { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public ResetLlpModuleTokenRequest(int lane, int line, int position)
        {
            Lane = lane;
            Line = line;
            Position = position;
        }

        #endregion Public Constructors
    }
}
