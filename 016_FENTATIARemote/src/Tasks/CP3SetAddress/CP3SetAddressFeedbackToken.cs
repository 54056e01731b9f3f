/*
 * Feedback token for address setting, tagged with its own type name, that carries a rule number, a
 * SinAddress, and a lane, line and position.
 */
using FENTATIA.Common;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.CP3SetAddress
{
    public class CP3SetAddressFeedbackToken : TaskTokenFeedback
    {
        public CP3SetAddressFeedbackToken() : base()
        {
            TokenType = TokenTypeName;
        }

        public const string TokenTypeName = "CP3SetAddressFeedbackToken";

        public int RuleNumber { get; set; }
        public SinAddress Sin { get; set; }
        public int Lane { get; set; }
        public int Line { get; set; }
        public int Position { get; set; }
    }
}
