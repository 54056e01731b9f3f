/*
 * Models a frame, built from a set of variables, that is read or written as one address range. The
 * caller fills Variables, then SetStartAddress and SetLastAddress fix the range and
 * FrameLengthCalc turns it into a length in words; the first two need at least one variable.
 * FrameTypeCalc encodes the side of the first variable and the Modbus read and write functions
 * into FrameType. Weight is computed lazily from the variables and cached, and CopyFrom and
 * GetCopy duplicate the frame's settings without its variable list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class CalculationFrame : DriverTreeNode
    {
        public CalculationFrame()
        {
            Variables = new List<CalculatedFrameVariable>();
        }
        // Stale wagi zależności słabej
        public const float weakDependencyWeight = 0.5f;
        public string VarsStr { get; set; } = string.Empty;
        public List<CalculatedFrameVariable> Variables { get; set; }
        /// <summary>
        /// A negative value means the weight has not been computed yet; the Weight getter then
        /// derives it from Variables.
        /// </summary>
        private float _weigth = -1;
        public long IdDriver { get; set; }
        public long IdDrvConfig { get; set; }
        public int IdDrvGroup { get; set; }
        public int PhaseId { get; set; }
        public string Name { get; set; }
        public int LastAddress { get; set; }
        public int EndAddress { get; set; }
        public int IdDrvSuperFrame { get; set; }
        public int FrameType { get; set; }
        public bool FrameTypeIsWrite() { return ((FrameTypeEnum)FrameType).HasFlag(FrameTypeEnum.WRITE); }
        public bool FrameTypeIsRead() { return ((FrameTypeEnum)FrameType).HasFlag(FrameTypeEnum.READ); }
        public int StartAddress { get; set; }
        public int Priority { get; set; }
        public int Length { get; set; }
        public float Weight
        {
            get
            {
                // The computed value is cached, so variables added after the first read do not
                // change the weight unless a negative value is assigned to reset it.
                if (_weigth < 0)
                {
                    CalculateWeight();
                }

                return _weigth;
            }
            set
            {
                _weigth = value;
            }
        }

        public void SetStartAddress(int addr)
        {
            StartAddress = addr;
        }

        public void AddressHexSet(string hexString)
        {
            // An empty string maps to address 0; any other value must be valid hex, or int.Parse
            // throws.
            if (hexString == string.Empty)
            {
                StartAddress = 0;
                return;
            }

            StartAddress = int.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
        }

        public string StartAddressHexGet()
        {
            // Formats as uppercase hex padded to at least four digits, e.g. 255 gives "00FF" and
            // 0x12345 gives "12345".
            return string.Format("{0:X4}", StartAddress);
        }

        public void WeightAvg(float addWeight)
        {
            // Reads the raw field and does not trigger CalculateWeight, so while the field still
            // holds -1 the average includes it, e.g. adding 2 gives 0.5; with a cached 3, adding 2
            // gives 2.5.
            _weigth = (_weigth + addWeight) / 2;
        }

        /// <summary>
        /// Obliczenie wagi ramki
        /// </summary>
        /// <returns>Wartość wagi</returns>
        private float CalculateWeight()
        {
            // The weight is the highest variable weight, lowered by weakDependencyWeight whenever
            // the variables do not all share one weight, e.g. 3 and 3 give 3, while 2 and 3 give
            // 2.5; an empty or null list gives 0.
            if (Variables != null && Variables.Any())
            {
                float minWeightDiff = 0;
                float maxWeight = Variables.ElementAt(0).Weight;

                foreach (CalculatedFrameVariable var in Variables)
                {
                    // While all earlier weights are equal the running maximum equals the first
                    // weight, so the first differing weight always sets the penalty.
                    if (var.Weight != maxWeight)
                        minWeightDiff = weakDependencyWeight;

                    if (var.Weight > maxWeight)
                        maxWeight = var.Weight;
                }

                _weigth = maxWeight - minWeightDiff;
            }
            else
            {
                _weigth = 0;
            }

            return _weigth;
        }

        public int CompareWeightWith(CalculationFrame ComparisonObj)
        {
            if (Weight < ComparisonObj.Weight)
                return -1;
            else if (Weight == ComparisonObj.Weight)
                return 0;
            else
                return 1;
        }

        public int CompareStartAddressWith(CalculationFrame ComparisonObj)
        {
            if (StartAddress < ComparisonObj.StartAddress)
                return -1;
            else if (StartAddress == ComparisonObj.StartAddress)
                return 0;
            else
                return 1;

        }

        public void SetStartAddress()
        {
            // Picks the lowest variable address; ElementAt(0) throws if Variables is empty.
            StartAddress = Variables.OrderBy(v => v.Address).ElementAt(0).Address;

            foreach (CalculatedFrameVariable var in Variables)
            {
                if (var.Address < StartAddress)
                    StartAddress = var.Address;
            }
        }

        public void SetLastAddress()
        {
            // Starts from the lowest address and keeps the highest one together with that
            // variable's length, so the end covers the last variable's full width; among variables
            // sharing the highest address, the first in list order wins.
            LastAddress = Variables.OrderBy(v => v.Address).ElementAt(0).Address;
            int lengthWord = Variables.OrderBy(v => v.Address).ElementAt(0).LengthInWord;

            foreach (CalculatedFrameVariable var in Variables)
            {
                if (var.Address > LastAddress)
                {
                    LastAddress = var.Address;
                    lengthWord = var.LengthInWord;
                }
            }

            // EndAddress is one past the last word, e.g. a variable at 104 with length 4 gives
            // 108.
            EndAddress = LastAddress + lengthWord;
        }

        public void FrameLengthCalc()
        {
            // Needs SetStartAddress and SetLastAddress to have run first, e.g. start 100 and end
            // 108 give a length of 8 words.
            Length = EndAddress - StartAddress;
        }

        public int FrameTypeCalc(MODBUS_READ_FN mbR, MODBUS_WRITE_FN mbW = MODBUS_WRITE_FN.NONE)
        {
            // The side of the first variable alone sets the base value; a side other than EM or PV
            // leaves the current FrameType as the base.
            SystemApplicationType sType = Variables.ElementAt(0).System;

            //ramka systemowa, 1==prad
            switch (sType)
            {
                case SystemApplicationType.EM:
                    {
                        FrameType = 1;
                    }
                    break;
                case SystemApplicationType.PV:
                    {
                        FrameType = 2;
                    }
                    break;
            }

            // Type ramki zapisu, 1==prad
            if (mbW != MODBUS_WRITE_FN.NONE)
            {
                // Every listed write function adds 8 to the base.
                switch (mbW)
                {
                    case MODBUS_WRITE_FN.WRITE_SINGLE_COIL:
                    case MODBUS_WRITE_FN.WRITE_MULTIPLE_COILS:
                    case MODBUS_WRITE_FN.WRITE_SINGLE_HOLDING_REGISTER:
                    case MODBUS_WRITE_FN.WRITE_MULTIPLE_HOTDING_REGISTERS:
                    case MODBUS_WRITE_FN.WRITE_DUG:
                        { FrameType += 8; }
                        break;
                }
            }

            // Type ramki odczytu, 1==prad
            if (mbR != MODBUS_READ_FN.NONE)
            {
                // Discrete inputs add 16, the other listed reads add 4, and the single read-write
                // register function overrides everything with 13, e.g. an EM frame reading holding
                // registers and writing a single coil gives 1 + 8 + 4 = 13.
                switch (mbR)
                {
                    case MODBUS_READ_FN.READ_DISCRETE_INPUTS:
                        { FrameType += 16; }
                        break;
                    case MODBUS_READ_FN.READ_COILS:
                    case MODBUS_READ_FN.READ_INPUT_REGISTERS:
                    case MODBUS_READ_FN.READ_HOLDING_REGISTERS:
                    case MODBUS_READ_FN.READWRITE_HOLDING_REGISTERS:
                        { FrameType += 4; }
                        break;
                    case MODBUS_READ_FN.READWRITE_SINGLE_HOLDING_REGISTERS:
                        { FrameType = 13; return FrameType; }
                }
            }

            return FrameType;
        }

        public void CopyFrom(CalculationFrame ObjToCop)
        {
            Parent = ObjToCop.Parent;
            IdDriver = ObjToCop.IdDriver;
            IdDrvGroup = ObjToCop.IdDrvGroup;
            IdDrvSuperFrame = ObjToCop.IdDrvSuperFrame;
            Name = ObjToCop.Name;
            FrameType = ObjToCop.FrameType;
            StartAddress = ObjToCop.StartAddress;
            // Reading the source's Weight computes its weight if not yet cached; Variables,
            // PhaseId, IdDrvConfig, LastAddress and EndAddress keep the target's values.
            Weight = ObjToCop.Weight;
            Length = ObjToCop.Length;
            Priority = ObjToCop.Priority;
            VarsStr = ObjToCop.VarsStr;
        }

        public CalculationFrame GetCopy()
        {
            // The copy starts with an empty variable list from the constructor and shares the same
            // Parent as the source.
            return new CalculationFrame
            {
                Parent=Parent,
                IdDriver = IdDriver,
                IdDrvGroup = IdDrvGroup,
                IdDrvSuperFrame = IdDrvSuperFrame,
                Name = Name,
                FrameType = FrameType,
                StartAddress = StartAddress,
                Weight = Weight,
                Length = Length, 
                Priority = Priority,
                VarsStr = VarsStr,
                PhaseId = PhaseId
            };
        }
    }
}
