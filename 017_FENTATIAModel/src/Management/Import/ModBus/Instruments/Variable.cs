/*
 * One variable of an instrument group, with its names, unit, group and phase ids and digital
 * position. Its family is never set directly: each write to VarName derives it again from the
 * name's prefix, so after any write Family matches the current name.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    using FamilyEnum = FENTATIA.ObjectModel.ModbusDriverEditor.Common.VariableFamilyEnum;

    public class Variable
    {
        private string _varName;
        public string VarName {
            get { return _varName; }
            // VarName must not be null, because the family check calls StartsWith on it and would
            // throw.
            internal set
            {
                _varName = value;
                SetVariableFamily();
            }
        }
        public bool IsCounter { get; internal set; }
        public FamilyEnum Family { get; private set; }
        public string MeasureUnit { get; internal set; }
        public string Name { get; internal set; }
        public int IdGroup { get; internal set; }
        public int PhaseId { get; internal set; }
        public int DigitalPos { get; internal set; }
        public string DigitalBitfieldLabel { get; internal set; }

        internal void Reset()
        {
            // Writing an empty name here also sets Family to Electric, since no prefix matches.
            VarName = string.Empty;
            MeasureUnit = string.Empty;
            Name = string.Empty;
            IdGroup = -1;
            PhaseId = 0;
            IsCounter = false;
            DigitalPos = 0;
            DigitalBitfieldLabel = string.Empty;
        }

        /// <summary>
        /// Checks the prefixes in turn and stops at the first match; for example "ctrlvar12" gives
        /// Control, "digitvar1" gives Digital, and a name with none of the five prefixes, such as
        /// "voltage1", falls through to Electric.
        /// </summary>
        private void SetVariableFamily()
        {
            if (VarName.StartsWith("genvar"))
            {
                Family = FamilyEnum.Generic;
                return;
            }

            if (VarName.StartsWith("ctrlvar"))
            {
                Family = FamilyEnum.Control;
                return;
            }

            if (VarName.StartsWith("infovar"))
            {
                Family = FamilyEnum.Info;
                return;
            }
            if (VarName.StartsWith("digitvar"))
            {
                Family = FamilyEnum.Digital;
                return;
            }
            if (VarName.StartsWith("multivar"))
            {
                Family = FamilyEnum.MultiState;
                return;
            }

            Family = FamilyEnum.Electric;
        }
    }
}
