/*
 * Event model for the bus discovery state, stamped with local time and carrying the progress
 * counters copied from a ProgressToken when one is given.
 */
using System;
using System.Threading.Tasks;
using FENTATIA.Events;
using FENTATIA.Remote.Tasks.DiscoveryHsBus;

namespace FENTATIA.Model.CtrlManager.DiscoveryHsBus
{
    public class DiscoveryHsBusEvent : BaseEventModel
    {
        public static string Name = "UWP.Model.CtrlManager.DiscoveryHsBus.DiscoveryHsbusEvent";
        public DiscoveryHsBusEvent(HsbusState state, ProgressToken tk) : base(Name)
        {
            State = state;
            // DateTime.Now is local time, not UTC.
            TimeStamp = DateTime.Now;
            // A null token is allowed: the four counters then keep their default of 0.
            if (tk != null)
            {
                TaskStaus = tk.TaskStatus;
                Submasters = tk.Submasters;
                Devices = tk.Devices;
                Sync = tk.Sync;
            }
        }

        public HsbusState State { get; internal set; }

        public DateTime TimeStamp { get; internal set; }

        public int TaskStaus { get; internal set; }

        public int Submasters { get; internal set; }

        public int Devices { get; internal set; }

        public int Sync { get; internal set; }

    }
}
