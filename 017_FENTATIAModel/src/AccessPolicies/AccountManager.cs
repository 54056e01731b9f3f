namespace FENTATIA.Model.AccessPolicies
{
    /// <summary>
    /// The one manager of the controller's user accounts, taken with GetInstance, like
    /// AccessPolicyManager. Only the members callers use are written.
    /// </summary>
    public class AccountManager
    {
        private static readonly AccountManager Instance = new AccountManager();

        private AccountManager()
        {
        }

        public static AccountManager GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// The default administrator (the name keeps the callers' spelling), whose recipients the
        /// SMS and mail functions share.
        /// </summary>
        public ShUser DefaultAmdinistrator { get; } = new ShUser();

        private readonly System.Collections.Generic.Dictionary<int, string> _accountNames = new System.Collections.Generic.Dictionary<int, string>();

        /// <summary>
        /// The name the controller gives an account (the configuration upload passes -300 for the
        /// administrator and -301 for the user); a later name for the same account replaces it.
        /// </summary>
        public void SetAccountName(int accountId, string name)
        {
            _accountNames[accountId] = name;
        }
    }
}
