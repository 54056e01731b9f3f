using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestSms;

/// <summary>
/// Progress of the test text message: Progress steps done out of Total, Error and Message of the last step.
/// </summary>
public class ProgressToken : TaskTokenFeedback
{
    public const string TokenTypeName = "TestSmsProgressToken";

    public ProgressToken()
    {
        TokenType = TokenTypeName;
    }

    public int Progress { get; set; }
    public int Total { get; set; }
    public int Error { get; set; }
    public string Message { get; set; }
}
