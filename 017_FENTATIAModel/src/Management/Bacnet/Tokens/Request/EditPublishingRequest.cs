/*
 * Asks to set the published flag of one object identified by an int Uid, with UI options in the
 * base Option.
 */
namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class EditPublishingRequest : TokenRequest
    {
        public int? Uid { get; internal set; }
        public bool IsPublished { get; internal set; }
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public EditPublishingRequest(int uid, bool isPublished)
        {
            Uid = uid;
            IsPublished = isPublished;
        }

        /// <summary>
        /// The parameterless form has no Uid and IsPublished false.
        /// </summary>
        public EditPublishingRequest()
        {
            Uid = null;
            IsPublished = false;
        }
    }
}
