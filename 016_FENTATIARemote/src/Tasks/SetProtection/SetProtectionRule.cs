using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.SetProtection
{
    /// <summary>
    /// Changes the controller's password and protection flags; Action tells which change is asked.
    /// </summary>
    public class SetProtectionRule : TaskInputToken
    {
        public const string TokenTypeName = "SetProtectionRule";

        public SetProtectionRule()
        {
            TokenType = TokenTypeName;
        }

        public string Password { get; set; }
        public string NewPassword { get; set; }
        public int NewProtectionFlags { get; set; }
        public int Action { get; set; }
    }
}
