/*
 * Asks for one BacnetObject by a nullable int Uid, with UI options.
 */
namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class GetBacnetObjectByInstallationIdRequest : TokenRequest
    {
        /// <summary>
        /// A public field rather than a property, so any caller can change it after construction.
        /// </summary>
        public int? Uid;
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public GetBacnetObjectByInstallationIdRequest(int? uid)
        {
            Uid = uid;
        }
    }
}
