/*
 * Holds one LoRa device: its identifiers, keys, join and region settings, and its lists of
 * variables and diagnostics. Setters are internal, so only this assembly fills it, and items are
 * added only through the two Add methods. Reset blanks the scalar fields, resets every child, and
 * then empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA.UwpA;

namespace FENTATIA.Model.Lora.LoRaObjects
{
    public class LoraDevice
    {
        private readonly IList<LoraVariable> _variables;

        private readonly IList<LoraDiagnostic> _diagnostics;

        public LoraDevice()
        {
            _variables = new List<LoraVariable>();
            _diagnostics = new List<LoraDiagnostic>();
        }

        public DateTime Timestamp { get; internal set; }

        public string Name { get; internal set; }

        public string DevEUI { get; internal set; }

        public string AppEUI { get; internal set; }

        public string DevAddr { get; internal set; }

        public string AppKey { get; internal set; }

        public string AppSKey { get; internal set; }

        public string NwkSKey { get; internal set; }

        public int? TimeInterval { get; internal set; }

        public JoinEnum JoinType { get; internal set; }

        public ContextEnum HeaderTableIndex { get; internal set; }

        public RegionEnum Region { get; internal set; }

        public string UcsFile { get; internal set; }

        public string Context { get; internal set; }

        public string DataRate { get; internal set; }

        /// <summary>
        /// Each read returns a new copy, so changes to the returned list do not reach the device.
        /// </summary>
        public IList<LoraVariable> Variables { get { return _variables.ToList(); } }

        public IList<LoraDiagnostic> Diagnostics { get { return _diagnostics.ToList(); } }

        /// <summary>
        /// Appends the variable as given. Its Owner is not set here.
        /// </summary>
        public void AddElectricalVariable(LoraVariable variable)
        {
            _variables.Add(variable);
        }

        public void AddDiagnosticVariable(LoraDiagnostic diagnostic)
        {
            _diagnostics.Add(diagnostic);
        }

        /// <summary>
        /// Region is not assigned here, so it keeps its value. Timestamp is set to now rather than
        /// cleared.
        /// </summary>
        public void Reset()
        {
            Timestamp = DateTime.Now;
            Name = string.Empty;
            DevEUI = string.Empty;
            AppEUI = string.Empty;
            DevAddr = string.Empty;
            AppKey = string.Empty;
            AppSKey = string.Empty;
            NwkSKey = string.Empty;
            TimeInterval = null;
            JoinType = JoinEnum.None;
            HeaderTableIndex = ContextEnum.None;
            UcsFile = string.Empty;
            Context = string.Empty;
            DataRate = string.Empty;

            foreach (var variable in _variables)
            {
                variable.Reset();
            }

            // Cleared after each child's Reset, so the objects already handed out are blanked as
            // well.
            _variables.Clear();

            foreach (var diagnostic in _diagnostics)
            {
                diagnostic.Reset();
            }

            _diagnostics.Clear();
        }
    }
}
