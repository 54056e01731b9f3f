/*
 * Carries the outcome of a driver build back to the editor with the engine notifications of that
 * request. The manager sets Success only when both the build and the save that follows it succeed.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Response
{
    /// <summary>
    /// Reply to a build request; Success reports the outcome.
    /// </summary>
    public class BuildDriverItemResponse : TokenResponse
    {
        public BuildDriverItemResponse(TokenRequest request, bool success, List<NotifyMessage> notify) : base(request)
        {
            Success = success;
            Notify = notify;
        }

        public bool Success { get; private set; }

        /// <summary>
        /// The notifications are the list read after the build and save, so they cover both steps.
        /// </summary>
        public List<NotifyMessage> Notify { get; private set; }
    }
}
