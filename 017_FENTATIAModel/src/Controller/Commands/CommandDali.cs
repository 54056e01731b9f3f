namespace FENTATIA.Model.Controller.Commands
{
    /// <summary>
    /// Common base of the DALI type 8 gateway commands exchanged with the controller: the requests
    /// sent (<see cref="Requests.BaseRequest"/>) and the responses and notifications received
    /// (<see cref="Responses.BaseResponse"/>).
    /// </summary>
    public abstract class CommandDali
    {
        /// <summary>
        /// System name the gateway's commands go under (the name of their command code in the
        /// controller's list).
        /// </summary>
        protected const string SystemNameDali8 = "Dali8";
    }
}
