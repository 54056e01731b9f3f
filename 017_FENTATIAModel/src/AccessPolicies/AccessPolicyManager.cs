namespace FENTATIA.Model.AccessPolicies
{
    /// <summary>
    /// The one manager of the parameters' access policies, which the controller password dialog
    /// and the parameter access window take with GetInstance. Only the members callers use are
    /// written.
    /// </summary>
    public class AccessPolicyManager
    {
        private static readonly AccessPolicyManager Instance = new AccessPolicyManager();

        private AccessPolicyManager()
        {
        }

        public static AccessPolicyManager GetInstance()
        {
            return Instance;
        }
    }
}
