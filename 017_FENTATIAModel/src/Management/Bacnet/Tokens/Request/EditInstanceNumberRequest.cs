/*
 * Asks to change the instance number of one object identified by an int Uid, with UI options in
 * the base Option.
 */
namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class EditInstanceNumberRequest : TokenRequest
    {
        public int? Uid { get; internal set; }
        public int? InstanceNumber { get; internal set; }
        public UserInterfaceOption UIOption { get { return this.Option as UserInterfaceOption; } set { Option = value; } }

        public EditInstanceNumberRequest(int uid, int instanceNumber)
        {
            Uid = uid;
            InstanceNumber = instanceNumber;
        }

        /// <summary>
        /// The parameterless form leaves both Uid and InstanceNumber null.
        /// </summary>
        public EditInstanceNumberRequest()
        {
            Uid = null;
            InstanceNumber = null;
        }
    }
}
