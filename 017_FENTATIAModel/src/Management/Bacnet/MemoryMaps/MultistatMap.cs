/*
 * Describes a multistate object as a list of states, each pairing a BACnet state number with a
 * name and a Dupline state number.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    public class MultiState
    {
        public IList<State> ListState { get; set; }
        
        public int MultiStateId { get; set; }

        public MultiState()
        {
            ListState = new List<State>();
            // Starts with an empty list rather than null, and MultiStateId -1.
            MultiStateId = -1;
        }
    }

    public class State
    {
        public State(int bacnetState,string stateName, int duplineState)
        {
            BacnetState = bacnetState;
            StateName = stateName;
            DuplineState = duplineState;
        }

        public int BacnetState { get; set; }
        
        public string StateName { get; set; }

        public int DuplineState { get; set; }
    }
}
