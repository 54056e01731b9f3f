using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestModem;

/// <summary>
/// Progress of the test modem: Progress steps done out of Total, Error and Message of the last step.
/// </summary>
public class ProgressToken : TaskTokenFeedback
{
    public const string TokenTypeName = "TestModemProgressToken";

    public ProgressToken()
    {
        TokenType = TokenTypeName;
    }

    public int Progress { get; set; }
    public int Total { get; set; }
    public int Error { get; set; }
    public string Message { get; set; }
}
