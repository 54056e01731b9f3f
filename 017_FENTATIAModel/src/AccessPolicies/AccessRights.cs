namespace FENTATIA.Model.AccessPolicies
{
    /// <summary>
    /// What an access rule lets an account do with a parameter.
    /// </summary>
    public enum AccessRights
    {
        None,
        Read,
        Write,
        ReadWrite
    }

    /// <summary>
    /// The media an access rule applies to (the rule's MediaName is the member's name).
    /// </summary>
    public enum KnownMediaTypes
    {
        Web
    }

    /// <summary>
    /// The controller's internal accounts: level 1 the administrator, level 2 the user (the
    /// account slots the configuration upload names -300 and -301).
    /// </summary>
    public static class KnownIdentifiers
    {
        public const int Level1InternalAccountIdentifier = -300;

        public const int Level2InternalAccountIdentifier = -301;
    }
}
