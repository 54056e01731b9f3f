using System.Diagnostics.CodeAnalysis;
using Dispatcher.Library.Json.Messages;


namespace FENTATIA.Remote.ReportManager.MessageBodies
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class MsgBodyStopReportManager : IBody
    {
        /// <summary>
        /// By default the stop does not wait for the current report.
        /// </summary>
        public MsgBodyStopReportManager()
        {
            FinishCurrentReport = false;
        }

        /// <summary>
        /// TRUE: aguarda o print terminar de imprimir os relatórios que existem em memória para, a seguir, termina o processo de impressão
        /// </summary>
        public bool FinishCurrentReport { get; set; }
    }
}
