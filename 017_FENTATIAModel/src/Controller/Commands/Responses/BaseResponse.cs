/*
 * Base for command responses, carrying a system name and message text.
 */
using System;

namespace FENTATIA.Model.Controller.Commands.Responses
{
    public abstract class BaseResponse : CommandDali
    {
        public string SystemName { get; set; }

        public String Message { get; set; }

    }
}
