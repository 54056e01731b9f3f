/*
 * Input token that starts an activation. Its only constructor sets all three values it carries: a
 * source path, a file name and integer flags.
 */
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.Activation;

public class ActivationStartToken : TaskInputToken {
    public const string TokenTypeName = "ActivationStartToken";

    public ActivationStartToken(string sourcePath, string fileName, int flags) {
        TokenType = TokenTypeName;
        SourcePath = sourcePath;
        FileName = fileName;
        Flags = flags;
    }
    public string SourcePath { get; set; }
    public string FileName { get; set; }
    public int Flags { get; set; }
}
