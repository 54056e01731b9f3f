using System.Diagnostics.CodeAnalysis;
using Dispatcher.Library.Json.Messages;


namespace FENTATIA.Remote.ReportManager.MessageBodies
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class MsgBodyStartReportManager : IBody
    {
        /// <summary>
        /// The default delay of 0 means no delay is requested.
        /// </summary>
        public MsgBodyStartReportManager()
        {
            Delay = 0;
        }

        /// <summary>
        /// o delay de execução quando o RM reiniciar para processar as informações pendentes
        /// </summary>
        public int Delay { get; set; }
    }
}
