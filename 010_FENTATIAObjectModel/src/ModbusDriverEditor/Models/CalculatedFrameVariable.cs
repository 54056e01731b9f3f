/*
 * Describes one variable placed in a calculated frame: its device address, length in words,
 * weight, side, phase and group, and the name of the variable it was cloned from. Assigning Name
 * classifies the variable into a VariableFamilyEnum value by its prefix, and SetPhaseName depends
 * on that value. The two comparison methods return -1, 0 or 1, one ordering by weight and one by
 * clone status at equal addresses. CopyFrom moves one instance's values onto another.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class CalculatedFrameVariable
    {
        private string _name;

        public string Name
        {
            get=>_name;
            set
            {
                _name = value;
                // Each assignment re-derives VarFamily from the new name, so the family can only
                // change through this setter.
                SetVariableFamily();
            }
        }

        /// <summary>
        /// Zmienna-klon
        /// </summary>
        public string ClonedFromName { get; set; }

        /// <summary>
        /// Adres zmiennej w urządzeniu
        /// </summary>
        public int Address { get; set; }
        /// <summary>
        /// Długość zmiennej w słowach
        /// </summary>
        public int LengthInWord { get; set; }
        /// <summary>
        /// Waga ramki wynikająca z tej zmiennej
        /// </summary>
        public float Weight { get; set; }
        /// <summary>
        /// Strona
        /// </summary>
        public SystemApplicationType System { get; set; }

        public int PhaseId { get; set; }
        public int IdDriverGroup { get; set; }

        public VariableFamilyEnum VarFamily { get; private set; }

        public override string ToString()
        {
            // Name and address are joined with no separator, e.g. "genvar1" at address 40 gives
            // "genvar140".
            return Name + Address.ToString();
        }

        public string SetPhaseName(char phaseId)
        {
            // Only Generic variables get a phase-specific name, and every '1' in the name is
            // replaced, e.g. "genvar1" with '3' gives "genvar3", but "genvar11" gives "genvar33";
            // other families return the name unchanged.
            if (VarFamily == VariableFamilyEnum.Generic)
                return Name.Replace('1', phaseId);
            else
                return Name;
        }

        public int CompareWeightWith(CalculatedFrameVariable ComparisonObj)
        {
            if (Weight < ComparisonObj.Weight)
                return -1;
            else if (Weight == ComparisonObj.Weight)
                return 0;
            else
                return 1;
        }

        public int CompareClonedFromName(CalculatedFrameVariable ComparisonObj)
        {
            // Only variables at the same address are ordered: one whose ClonedFromName equals
            // string.Empty sorts before one whose name differs from it, so originals come before
            // clones; all other pairs compare as equal.
            if (Address == ComparisonObj.Address)
            {
                if (ClonedFromName == string.Empty && ComparisonObj.ClonedFromName != string.Empty)
                {
                    return -1;
                }
                else if (ClonedFromName != string.Empty && ComparisonObj.ClonedFromName == string.Empty)
                {
                    return 1;
                }
            }

            return 0;
        }

        public void CopyFrom(CalculatedFrameVariable ObjToCop)
        {
            // Going through the Name setter also recomputes VarFamily; PhaseId is not copied and
            // keeps the target's value.
            Name = ObjToCop.Name;
            Address = ObjToCop.Address;
            LengthInWord = ObjToCop.LengthInWord;
            Weight = ObjToCop.Weight;
            System = ObjToCop.System;
            ClonedFromName = ObjToCop.ClonedFromName;
            IdDriverGroup= ObjToCop.IdDriverGroup;
        }

        private void SetVariableFamily()
        {
            // Prefixes are checked in this order, and any name matching none of them is treated as
            // Electric.
            if (Name.StartsWith("genvar"))
                VarFamily = VariableFamilyEnum.Generic;
            else if (Name.StartsWith("ctrlvar"))
                VarFamily = VariableFamilyEnum.Control;
            else if (Name.StartsWith("infovar"))
                VarFamily = VariableFamilyEnum.Info;
            else if (Name.StartsWith("digitvar"))
                VarFamily = VariableFamilyEnum.Digital;
            else if (Name.StartsWith("multivar"))
                VarFamily = VariableFamilyEnum.MultiState;
            else
                VarFamily = VariableFamilyEnum.Electric;
        }
    }
}
