using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Raised by the download task at each step, with the state of every module and network it
    /// programs and the count of car-park modules programmed so far.
    /// </summary>
    public class DownloadStateChangedEventArgs : AbstractStateChangedEventArgs
    {
        public DownloadStateChangedEventArgs(StatesEnum state, DownloadSteps currentStep, List<DownloadItem> downloadItemsState) : base(state)
        {
            CurrentStep = currentStep;
            DownloadItemsState = downloadItemsState;
        }

        public DownloadSteps CurrentStep { get; private set; }

        public List<DownloadItem> DownloadItemsState { get; private set; }

        public int CarParkModulesProgrammed { get; set; }

        public int CarParkModulesToProgram { get; set; }
    }
}
