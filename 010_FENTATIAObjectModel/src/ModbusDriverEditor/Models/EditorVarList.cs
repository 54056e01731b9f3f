/*
 * Describes one variable being edited: its name as key, unit, label, config, group, phase and
 * operation type. IsCalculated decides which Modbus function reads the variable. Because
 * ModbusReadFunction has a private setter, it changes only through IsCalculated. Until
 * IsCalculated is first assigned, it keeps the enum's default value.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class EditorVarList
    {
        public string VarName { get; set; }          //New variable name - Key
        public string Unit { get; set; }             //New variable unit
        public string Label { get; set; }            //New variable label
        public Int32 VarConfig { get; set; }             //New configuration variable
        public string ClonedTo { get; set; }
        public Int32 VarGroup { get; set; }              //Group id of variable
        /// <summary>
        /// PhaseId is 1 to 4 for a phase, or -1 when no phase applies.
        /// </summary>
        public Int32 PhaseId { get; set; }               //Variable belongs to this phase (1...4) -1:not used
        public MODBUS_READ_FN ModbusReadFunction { get; private set; }
        public VAROPTYPE VarOpTYpe { get; set; }



        private bool _isCalculated = false;
        public bool IsCalculated
        {
            get
            {
                return _isCalculated;
            }
            set
            {
                // Every assignment rewrites the read function, even one that repeats the current
                // value. A calculated variable is not read from the device, so it gets NONE. Any
                // other variable is read from holding registers.
                if (value)
                {
                    ModbusReadFunction = MODBUS_READ_FN.NONE;
                }
                else
                {
                    ModbusReadFunction = MODBUS_READ_FN.READ_HOLDING_REGISTERS;
                }
                _isCalculated = value;
            }
        }




    }
}
