/*
 * Message body for a report reset request, holding only an integer reset type.
 */
using Dispatcher.Library.Json.Messages;


namespace FENTATIA.Remote.ReportManager.MessageBodies
{
    public class MsgBodyReportResetInput : IBody
    {
        /// <summary>
        /// FullReset = 0, data-time | PartialReset = 1,
        /// </summary>
        public int ResetType { get; set; }
    }
}
