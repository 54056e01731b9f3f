/*
 * Option describing where and how a signal's value sits in Modbus: register address, word count,
 * function code, data type, multiplier, measure unit and optional limits. Each setter raises a
 * property-change notification only when the value differs, while ContextString is an
 * auto-property and raises none. Neither constructor calls InitData, and InitData, GetAsTag and
 * Reset leave the state as it is. A new instance therefore starts with zero numbers, a default
 * function code, null strings and null limits.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <inheritdoc/>
    [Serializable]
    public class OptionModbusRegisterAddressInfoSignal : Option
    {
        /// <summary>
        /// Values are stored as given; no setter checks the address, word count or function code
        /// against each other.
        /// </summary>
        private int _assignedRegisterAddress;
        private int _numOfWords;
        private ModbusFunctionCode _functionCode;
        private string _dataType;
        private string _multiplier;
        private string _measureUnit;
        private double? _minValue;
        private double? _maxValue;

        /// Becomes optional after wm mount it, this are the options to edit on simulator
        public OptionModbusRegisterAddressInfoSignal() : base(OptionFamilies.Signal_ModbusRegisterAddressInfo)
        {
        }
        /// Becomes optional after wm mount it, this are the options to edit on simulator
        /// <param name="owner"></param>
        public OptionModbusRegisterAddressInfoSignal(IElement owner) : base(OptionFamilies.Signal_ModbusRegisterAddressInfo, owner)
        {
        }

        /// <summary>
        /// String based on element, may not be completed in all elements types
        /// </summary>
        public string ContextString { get; set; }
        /// <summary>
        /// Each OnPropertyChanged call passes the property name as a literal, so renaming a
        /// property means updating the string as well.
        /// </summary>
        public int AssignedRegisterAddress
        {
            get => this._assignedRegisterAddress;

            set
            {
                if (this._assignedRegisterAddress != value)
                {
                    this._assignedRegisterAddress = value;
                    OnPropertyChanged("AssignedRegisterAddress");
                }
            }
        }

        public int NumOfWords
        {
            get => this._numOfWords;

            set
            {
                if (this._numOfWords != value)
                {
                    this._numOfWords = value;
                    OnPropertyChanged("NumOfWords");
                }
            }
        }

        public ModbusFunctionCode FunctionCode
        {
            get => this._functionCode;

            set
            {
                if (this._functionCode != value)
                {
                    this._functionCode = value;
                    OnPropertyChanged("FunctionCode");
                }
            }
        }

        public string DataType
        {
            get => this._dataType;

            set
            {
                // String != compares by value, so null and an empty string count as different, and
                // a change between them notifies.
                if (this._dataType != value)
                {
                    this._dataType = value;
                    OnPropertyChanged("DataType");
                }
            }
        }

        public string Multiplier
        {
            get => this._multiplier;

            set
            {
                if (this._multiplier != value)
                {
                    this._multiplier = value;
                    OnPropertyChanged("Multiplier");
                }
            }
        }

        public string MeasureUnit
        {
            get => this._measureUnit;

            set
            {
                if (this._measureUnit != value)
                {
                    this._measureUnit = value;
                    OnPropertyChanged("MeasureUnit");
                }
            }
        }

        public double? MinValue
        {
            get => this._minValue;

            set
            {
                // Lifted != on double?: null to null is no change, null to a number or back is a
                // change, and two numbers compare exactly. MinValue and MaxValue are not checked
                // against each other.
                if (this._minValue != value)
                {
                    this._minValue = value;
                    OnPropertyChanged("MinValue");
                }
            }
        }

        public double? MaxValue
        {
            get => this._maxValue;

            set
            {
                if (this._maxValue != value)
                {
                    this._maxValue = value;
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        #region Method Region

        /// <inheritdoc/>
        public override string GetAsTag()
        {
            return string.Empty;
        }
        /// <inheritdoc/>
        public override void Reset()
        {
        }

        /// <summary>
        /// Empty, and called by neither constructor.
        /// </summary>
        public void InitData()
        {
        }

        #endregion
    }
}
