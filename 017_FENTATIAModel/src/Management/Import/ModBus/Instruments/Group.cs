/*
 * A named group of variables with its id, type, phase and sub-slave; the constructor creates an
 * empty list so callers can add variables straight away.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    public class Group
    {
        public Group()
        {
            ListVariables = new List<Variable>();
        }

        public string Name { get; internal set; }
        public int Id { get; internal set; }
        public GroupType Type { get; internal set; }
        public IList<Variable> ListVariables { get; internal set; }
        public int IdPhase { get; internal set; }
        public int SubSlave { get; internal set; }

        /// <summary>
        /// Sets the ids to -1 as an unset marker and resets each variable before emptying the list.
        /// </summary>
        internal void Reset()
        {
            Name = string.Empty;
            Id = -1;
            IdPhase = -1;
            SubSlave = -1;
            foreach (var variable in ListVariables)
            {
                variable.Reset();
            }
            ListVariables.Clear();
        }
    }
}
