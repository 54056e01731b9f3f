/*
 * Describes a system variable: its labels, unit, phase, operation type and the kinds of system it
 * exists in. ExistsInPhase tests membership in a single phase, using the mono-phase flag and
 * PhaseId.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class SystemVariable
    {
        public string Name { get; set; }
        public string MonoPhaseLabel { get; set; }
        public string ThreePhaseLabel { get; set; }
        public bool ExistsInThreePhase { get; set; } = false;
        public bool ExistsInMonoPhase { get; set; } = false;
        public Int32 PhaseId { get; set; }
        public bool ExistsInDc { get; set; } = false;
        public bool ExistsInInverter { get; set; } = false;

        public string Unit { get; set; }
        /// <summary>
        /// Returns false whenever ExistsInMonoPhase is false, whatever ExistsInThreePhase says.
        /// PhaseId -1 matches any phase. For example, PhaseId 2 gives true for phase 2 and false
        /// for phase 3.
        /// </summary>
        public bool ExistsInPhase(Int32 phase)
        {
            if (ExistsInMonoPhase == true)
            {
                if (PhaseId == phase || PhaseId == -1) return true;
            }
            return false;
        }

        public VAROPTYPE VarOpType { get; set; }            //Var type of variable

        public bool IsCalculated { get; set; }             //calculated

        public SystemApplicationType ApplicationType { get; set; }

        public string ClonedTo { get; set; }
    }
}
