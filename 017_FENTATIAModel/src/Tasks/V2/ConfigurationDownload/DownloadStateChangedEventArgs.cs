using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// Raised by the download task at each step: where the run is, the state of that step and
    /// of every programmed element, and the car-park modules programmed so far.
    /// </summary>
    public class DownloadStateChangedEventArgs : AbstractStateChangedEventArgs
    {
        public DownloadStateChangedEventArgs(DownloadSteps currentStep, StatesEnum state, IList<DownloadItem> downloadItemsState)
            : base(state)
        {
            CurrentStep = currentStep;
            DownloadItemsState = downloadItemsState;
        }

        public DownloadSteps CurrentStep { get; }

        public IList<DownloadItem> DownloadItemsState { get; }

        public int CarParkModulesProgrammed { get; set; }

        public int CarParkModulesToProgram { get; set; }
    }
}
