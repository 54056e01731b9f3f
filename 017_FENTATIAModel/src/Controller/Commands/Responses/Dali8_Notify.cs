/*
 * Response that sets its own type name as the system name and holds a message and busy flag.
 */
using System;

namespace FENTATIA.Model.Controller.Commands.Responses
{
    public class Dali8_Notify : BaseResponse
    {
        public Dali8_Notify(string message)
        {
            SystemName = nameof(Dali8_Notify);
            Message = message;

        }
        public Boolean Busy { get; set; }

        /// <summary>
        /// Chains to the main constructor with an empty message.
        /// </summary>
        public Dali8_Notify() : this(string.Empty)
        {
        }
    }
}
