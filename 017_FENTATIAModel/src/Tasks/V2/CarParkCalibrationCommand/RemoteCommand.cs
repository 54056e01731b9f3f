using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// One request of the car-park task: its kind, the module it is for (none for a frame sent by
    /// hand or a request to the task itself) and the Smart-Dupline frames sent for it, one block on
    /// the module's network.
    /// </summary>
    public class RemoteCommand
    {
        public RemoteCommand()
        {
            Frames = new List<int[]>();
        }

        public RemoteCommandKind Kind { get; set; }

        public IModule Module { get; set; }

        public int ModuleNetwork { get; set; }

        public List<int[]> Frames { get; set; }

        /// <summary>
        /// The frame of a command that is sent as one frame.
        /// </summary>
        public int[] RawData
        {
            get { return Frames.Count > 0 ? Frames[0] : null; }
            set { Frames = new List<int[]> { value }; }
        }

        /// <summary>
        /// Asks for the echo image, array and mask together for the charts file.
        /// </summary>
        public bool IsForFile { get; set; }
    }
}
