/*
 * Input token that holds the modem's APN, credentials and 4G flag; the constructor maps psw to
 * Password and e4G to Enable4G. JDecoderTaskMessages registers no class for this type.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestModem;

/// <summary>
/// Starts a test modem sent by the controller.
/// </summary>
public class StartToken : TaskInputToken
{
    public const string TokenTypeName = "TestModemStartToken";

    public StartToken(string apn, string user, string psw, bool e4G)
    {
        TokenType = TokenTypeName;
        Apn = apn;
        User = user;
        Password = psw;
        Enable4G = e4G;
    }

    public string Apn { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public bool Enable4G { get; set; }
}
