/*
 * Input token that holds the mail server, the credentials, the sender, the subject and the
 * recipient. The constructor maps the short parameter names to the properties: tout to Timeout,
 * psw to Password, eCert to EnableCertificate, subj to Subject and rec to Recipient.
 * JDecoderTaskMessages registers no class for this type, so a message that carries it decodes into
 * a plain TaskToken.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.TestMail;

/// <summary>
/// Starts a test mail sent by the controller.
/// </summary>
public class StartToken : TaskInputToken
{
    public const string TokenTypeName = "TestMailStartToken";

    public StartToken(string server, int port, int tout, string user, string psw, bool eCert, string name, string sender, string subj, string rec)
    {
        TokenType = TokenTypeName;
        Server = server;
        Port = port;
        Timeout = tout;
        User = user;
        Password = psw;
        EnableCertificate = eCert;
        Name = name;
        Sender = sender;
        Subject = subj;
        Recipient = rec;
    }

    public string Server { get; set; }
    public int Port { get; set; }
    public int Timeout { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public bool EnableCertificate { get; set; }
    public string Name { get; set; }
    public string Sender { get; set; }
    public string Subject { get; set; }
    public string Recipient { get; set; }
}
