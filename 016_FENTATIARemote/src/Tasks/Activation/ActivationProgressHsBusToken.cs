/*
 * Feedback token for HsBus activation progress; its only payload is SlotList, a list of integer
 * lists.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Activation;

public class ActivationProgressHsBusToken : TaskTokenFeedback {
    public const string TokenTypeName = "ActivationProgressHsBusToken";

    public ActivationProgressHsBusToken() {
        TokenType = TokenTypeName;
        // SlotList starts as an empty list rather than null, so callers can add to it right after
        // construction.
        SlotList = new List<List<int>>();
    }
    public List<List<int>> SlotList { get; set; }
}
