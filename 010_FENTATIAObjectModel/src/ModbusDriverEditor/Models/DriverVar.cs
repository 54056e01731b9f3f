/*
 * Models one variable of a Modbus driver as a tree node: its register address and width, its read
 * and write function codes, its scaling formula, its limits, and its editor-side labels. The
 * VarType and StringLen setters keep LengthInByte in step, and FuncRForView maps one combined
 * read/write code to and from the FuncR/FuncW pair. Several setters and helpers look up the
 * ancestor group's VarList. They then act on every digital variable there that shares this one's
 * Address, so the variables of one bitfield stay consistent. GetCopy, MakeShallowCopy,
 * TwinVariableUpdate and UpdatedClonedVariable each copy a different subset of the settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverVar : DriverTreeNode, ICloneable
    {
        #region [Constantes]

        /// <summary>
        /// Holds the three name parts that GetPartNumber joins. It is a mutable struct stored in a
        /// public field, so callers can set each part in place.
        /// </summary>
        public struct DefaultNameTagsStruct
        {
            public string VarName { get; set; }
            public string VarType { get; set; }
            public string VarIndex { get; set; }
        }

        /// <summary>
        /// Holds the numeric scaling terms. The backing fields of a default instance are zero, and
        /// the getters turn zero into 1, so a fresh formula reads as multipliers and divisors of 1
        /// with an offset and exponent of 0.
        /// </summary>
        public struct ValueFormula
        {
            /// <summary>
            /// Stays zero in a default struct; only the property getter substitutes the neutral 1.
            /// </summary>
            private decimal _multiplier1;
            private decimal _multiplier2;
            private decimal _divisor1;
            private decimal _divisor2;
            /// <summary>
            /// The readonly getters promise not to mutate the struct, which lets them be read
            /// through readonly references without a defensive copy.
            /// </summary>
            public decimal Offset { readonly get; set; }
            public decimal Offset2 { readonly get; set; }

            public decimal Multiplier1
            {
                get { return _multiplier1 == 0 ? 1 : _multiplier1; } // return 1 if is zero
                set { _multiplier1 = value == 0 ? 1 : value; } // Set 1 if user trys to set 0
            }

            public decimal Multiplier2
            {
                get { return _multiplier2 == 0 ? 1 : _multiplier2; } // return 1 if is zero
                set { _multiplier2 = value == 0 ? 1 : value; } // Set 1 if user trys to set 0
            }

            public decimal Divisor1
            {
                get { return _divisor1 == 0 ? 1 : _divisor1; } // return 1 if is zero
                set { _divisor1 = value == 0 ? 1 : value; } // Set 1 if user trys to set 0
            }

            public decimal Divisor2
            {
                get { return _divisor2 == 0 ? 1 : _divisor2; } // return 1 if is zero
                set { _divisor2 = value == 0 ? 1 : value; } // Set 1 if user trys to set 0
            }

            /// <summary>
            /// Has no zero guard, unlike the multipliers and divisors, so 0 is a valid stored value
            /// here.
            /// </summary>
            public decimal Exponent { readonly get; set; }
        }

        /// <summary>
        /// Holds the same terms as ValueFormula, but as strings, with no zero-to-1 substitution.
        /// </summary>
        public struct VariableFormula
        {
            public string Offset { get; set; }
            public string Offset2 { get; set; }
            public string Multiplier1 { get; set; }
            public string Multiplier2 { get; set; }
            public string Divisor1 { get; set; }
            public string Divisor2 { get; set; }
            public string Exponent { get; set; }

            /// <summary>
            /// Compares every term with string ==, which is ordinal and case-sensitive; two null
            /// terms count as equal, and null never equals an empty string.
            /// </summary>
            public static bool AreEqual(VariableFormula a, VariableFormula b)
            {
                return
                    a.Offset == b.Offset &&
                    a.Offset2 == b.Offset2 &&
                    a.Multiplier1 == b.Multiplier1 &&
                    a.Multiplier2 == b.Multiplier2 &&
                    a.Divisor1 == b.Divisor1 &&
                    a.Divisor2 == b.Divisor2 &&
                    a.Exponent == b.Exponent;
            }
        }

        /// <summary>
        /// Every limit is nullable, so "not set" is kept apart from a real value of 0.
        /// </summary>
        public struct VariableLimits
        {
            public decimal? Overflow { get; set; }
            public decimal? Underflow { get; set; }
            public decimal? MaxValue { get; set; }
            public decimal? MinValue { get; set; }
            public decimal? ErrValue { get; set; }
            public decimal? Rollover { get; set; }

            /// <summary>
            /// Lifted nullable comparison: two nulls are equal, and a null against any value is not
            /// equal. Decimal equality ignores scale, so 1.0 equals 1.00.
            /// </summary>
            public static bool AreEqual(VariableLimits a, VariableLimits b)
            {
                var areEquals = a.Overflow == b.Overflow;
                areEquals = areEquals && a.Underflow == b.Underflow;
                areEquals = areEquals && a.MaxValue == b.MaxValue;
                areEquals = areEquals && a.MinValue == b.MinValue;
                areEquals = areEquals && a.ErrValue == b.ErrValue;
                areEquals = areEquals && a.Rollover == b.Rollover;

                return areEquals;
            }
        }

        #endregion


        #region Attributes

        private string _unit = string.Empty;
        /// <summary>
        /// Only written through VarType, whose setter also recomputes LengthInByte.
        /// </summary>
        private VARTYPE _varType;
        private int _stringLen = 0;
        /// <summary>
        /// Public, and overwritten by ReadWriteDenormalization whenever FuncRForView is read, so a
        /// direct write here lasts only until the next read of the property.
        /// </summary>
        public MODBUS_READ_FN _funcRForView;
        private string _initialValue;

        /// <summary>
        /// A public field rather than a property, so callers can change a single term in place
        /// (Formula.Offset = 5). The same holds for FormulaVar, Limits and DefaultNameTags.
        /// </summary>
        public ValueFormula Formula;
        public VariableFormula FormulaVar;
        public string ComplexFormula;
        public VariableLimits Limits;

        #endregion


        #region Properties

        public List<DriverVarRules> Rules { get; set; }

        public VAROPTYPE VarOpType { get; set; } = VAROPTYPE.AVG;
        public VariablePriorityLevelEnum Priority { get; set; } = VariablePriorityLevelEnum.READ_LEVEL_1;
        public int Defuse { get; set; } = 1;
        public StorageEnum Storage { get; set; } = StorageEnum.HISTORY;
        public int DigitalPosition { get; set; } = -1;
        public DefaultNameTagsStruct DefaultNameTags;
        

        /// <summary>
        /// VarType is not assigned here, so LengthInByte stays 0 until VarType, StringLen or
        /// SetLengthInByte sets it.
        /// </summary>
        public DriverVar()
        {
            Formula = new ValueFormula();
            FormulaVar = new VariableFormula();
            Limits = new VariableLimits();
            // Collection expressions give empty lists, so a new variable never starts with null
            // Rules, DigitalWarnings or BitModeList.
            Rules = [];
            DigitalWarnings = [];
            BitModeList = [];
            // Goes through the InitialValue setter, which would also turn an empty value into "0".
            InitialValue = "0";
            DefaultNameTags = new DefaultNameTagsStruct();
        }

        public bool NotReal { get; set; }

        public bool TwinMode { get; set; }

        public int TwinGroup { get; set; }

        public string TwinVar { get; set; }

        public long IdDriver { get; set; }

        public int IdDriverConfig { get; set; }

        public int IdDriverGroup { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Joins the three tags with no separator. String concatenation treats a null part as
        /// empty, so a default DefaultNameTags gives "".
        /// </summary>
        public string GetPartNumber()
        {
            return DefaultNameTags.VarName + DefaultNameTags.VarType + DefaultNameTags.VarIndex;
        }

        public string ClonedFromName { get; set; }

        /// <summary>
        /// Normalises null to an empty string, so Unit never returns null.
        /// </summary>
        public string Unit
        {
            get => _unit;
            set
            {
                if (value == null)
                {
                    _unit = string.Empty;
                    return;
                }

                _unit = value;
            }
        }

        public string Label { get; set; }

        /// <summary>
        /// Every assignment recomputes LengthInByte from the type. For example, UINT32 gives 4
        /// bytes, DOUBLE gives 8, and every byte-low/high variant gives 2, which is one full
        /// register.
        /// </summary>
        public VARTYPE VarType
        {
            get => _varType;
            set
            {
                _varType = value;
                switch (_varType)
                {
                    case VARTYPE.UINT16:
                    case VARTYPE.INT16: LengthInByte = 2; break;
                    case VARTYPE.UINT32:
                    case VARTYPE.INT32: LengthInByte = 4; break;
                    case VARTYPE.UINT64:
                    case VARTYPE.INT64: LengthInByte = 8; break;
                    case VARTYPE.FLOAT: LengthInByte = 4; break;
                    // A string's width comes from StringLen. If StringLen is set before VarType,
                    // this case picks it up; if it is set afterwards, the StringLen setter does.
                    case VARTYPE.STRING:
                        LengthInByte = StringLen;
                        break;
                    case VARTYPE.HOUR: LengthInByte = 8; break;
                    case VARTYPE.UBYTELOW:
                    case VARTYPE.UBYTEHIGH:
                    case VARTYPE.BYTELOW:
                    case VARTYPE.BYTEHIGH: LengthInByte = 2; break;
                    case VARTYPE.DOUBLE: LengthInByte = 8; break;
                    // Any type not listed is treated as one 16-bit register.
                    default: LengthInByte = 2; break;
                }
            }
        }
        public int Timer { get; set; }
        public int BlockAddress { get; set; }
        public SwapTypeBit SwapComb { get; set; }
        public int PhaseId { get; set; }
        /// <summary>
        /// Updates LengthInByte only while VarType is STRING, so setting StringLen on, say, an
        /// INT16 variable leaves its width at 2.
        /// </summary>
        public int StringLen
        {
            get => _stringLen;

            set
            {
                _stringLen = value;
                if (VarType == VARTYPE.STRING)
                    LengthInByte = _stringLen;
            }
        }
        /// <summary>
        /// Reads re-derive the combined code from FuncR/FuncW first, and writes split it back.
        /// FuncR/FuncW are therefore the stored state, and this property is a view over them.
        /// </summary>
        public MODBUS_READ_FN FuncRForView
        {
            get
            {
                ReadWriteDenormalization();
                return _funcRForView;
            }
            set
            {
                _funcRForView = value;
                ReadWriteNormalization();
            }
        }

        /// <summary>
        /// Normaliza a representação dos códigos de função MODBUS de leitura/escrita
        /// para valores de leitura/escrita.
        /// </summary>
        public void ReadWriteNormalization()
        {
            // Splits a combined code into the pair. For example, READWRITE_MULTIPLE_COIL_STATUS
            // gives FuncR READ_COIL_STATUS and FuncW FORCE_MULTIPLE_COILS. Any other code is taken
            // as read-only, and FuncW is cleared to NONE.
            switch (_funcRForView)
            {
                case MODBUS_READ_FN.READWRITE_SINGLE_HOLDING_REGISTERS:
                    FuncR = MODBUS_READ_FN.READ_HOLDING_REGISTERS;
                    FuncW = MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER;
                    break;

                case MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS:
                    FuncR = MODBUS_READ_FN.READ_HOLDING_REGISTERS;
                    FuncW = MODBUS_WRITE_FN.PRESET_MULTIPLE_REGISTER;
                    break;

                case MODBUS_READ_FN.READWRITE_SINGLE_COIL_STATUS:
                    FuncR = MODBUS_READ_FN.READ_COIL_STATUS;
                    FuncW = MODBUS_WRITE_FN.FORCE_SINGLE_COIL;
                    break;

                case MODBUS_READ_FN.READWRITE_MULTIPLE_COIL_STATUS:
                    FuncR = MODBUS_READ_FN.READ_COIL_STATUS;
                    FuncW = MODBUS_WRITE_FN.FORCE_MULTIPLE_COILS;
                    break;

                default:
                    FuncR = _funcRForView;
                    FuncW = MODBUS_WRITE_FN.NONE;
                    break;
            }
        }

        /// <summary>
        /// Desnormaliza a representação dos códigos de função MODBUS de leitura/escrita
        /// para valores de leitura/escrita.
        /// </summary>
        public void ReadWriteDenormalization()
        {
            // The inverse of ReadWriteNormalization: only the four exact read/write pairs fold
            // back into a combined code. For example, READ_HOLDING_REGISTERS with FuncW NONE shows
            // as plain READ_HOLDING_REGISTERS.
            if (FuncR == MODBUS_READ_FN.READ_HOLDING_REGISTERS && FuncW == MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER)
                _funcRForView = MODBUS_READ_FN.READWRITE_SINGLE_HOLDING_REGISTERS;

            else if (FuncR == MODBUS_READ_FN.READ_HOLDING_REGISTERS && FuncW == MODBUS_WRITE_FN.PRESET_MULTIPLE_REGISTER)
                _funcRForView = MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS;

            else if (FuncR == MODBUS_READ_FN.READ_COIL_STATUS && FuncW == MODBUS_WRITE_FN.FORCE_SINGLE_COIL)
                _funcRForView = MODBUS_READ_FN.READWRITE_SINGLE_COIL_STATUS;

            else if (FuncR == MODBUS_READ_FN.READ_COIL_STATUS && FuncW == MODBUS_WRITE_FN.FORCE_MULTIPLE_COILS)
                _funcRForView = MODBUS_READ_FN.READWRITE_MULTIPLE_COIL_STATUS;
            
            else _funcRForView = FuncR;
        }

        public MODBUS_READ_FN FuncR { get; set; }
        public MODBUS_WRITE_FN FuncW { get; set; }
        public int Address { get; set; } = 0;
        /// <summary>
        /// The value must not be null, because the setter calls Replace on it. Every space is
        /// removed, and an empty result becomes "0": " 1 2 " is stored as "12", and "   " as "0".
        /// </summary>
        public string InitialValue
        {
            get
            {
                return _initialValue;
            }
            set
            {
                _initialValue = value.Replace(" ", string.Empty);

                if (string.IsNullOrEmpty(_initialValue))
                {
                    _initialValue = "0";
                }
            }
        }
        public int LengthInByte { get; set; }

        /// <summary>
        /// Two hex characters per byte, so a 4-byte FLOAT gives 8.
        /// </summary>
        public int GetLengthInHex()
        {
            return (LengthInByte * 2);
        }

        /// <summary>
        /// Integer division, so an odd byte count rounds down: a 5-byte string gives 2 words.
        /// </summary>
        public int GetLengthInWord()
        {
            return (LengthInByte / 2);
        }

        /// <summary>
        /// Takes a word count and overwrites LengthInByte without touching VarType or StringLen. A
        /// later VarType assignment will replace this width.
        /// </summary>
        public void SetLengthInByte(int wordLength)
        {
            LengthInByte = (wordLength * 2);
        }

        public void AddressHexSet(string hexString)
        {
            Address = ConvertHexToInt(hexString);
        }

        /// <summary>
        /// Falls back to 0 for null, empty or unparsable input, so a bad entry can't be told apart
        /// from address 0.
        /// </summary>
        public static int ConvertHexToInt(string hexString)
        {
            var defaultValue = 0;

            if (!string.IsNullOrEmpty(hexString))
            {
                // HexNumber allows surrounding whitespace but no "0x" prefix: "1A" gives 26, and
                // "0x1A" fails and yields 0. Eight digits parse as a signed 32-bit value
                // ("FFFFFFFF" gives -1), and anything longer overflows and yields 0.
                if (int.TryParse(hexString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int convertedValue))
                {
                    defaultValue = convertedValue;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Uppercase hex, zero-padded to at least four digits: 26 gives "001A" and 70000 gives
        /// "11170".
        /// </summary>
        public string AddressHexGet()
        {
            return string.Format("{0:X4}", Address);
        }

        public string ControlVariableName { get; set; }

        public GroupType GroupType { get; set; }

        public int Weight { get; set; }

        public SystemApplicationType System { get; set; }

        public VARIABLE_BIND_TYPE BindType { get; set; }

        /// <summary>
        /// Recomputed from the Name prefix on every read, so renaming a variable changes its family
        /// and with it every bitfield filter below.
        /// </summary>
        public VariableFamilyEnum VarFamily
        {
            get
            {
                return GetVariableFamily();
            }
        }
        public bool IsStateMode { get; set; }

        public List<DriverLabel> DigitalWarnings { get; set; }

        public bool IsBitMode { get; set; }

        public List<DriverBitMode> BitModeList { get; set; }


        private string _digitalBitfieldLabel;

        /// <summary>
        /// The setter copies the new label to every digital variable in the ancestor group at the
        /// same Address.
        /// </summary>
        public string DigitalBitfieldLabel
        {
            get
            {
                return _digitalBitfieldLabel;
            }

            set
            {
                // Stops the propagation from recursing forever. Each member's own setter
                // propagates again, but once all members hold the value, the check fails and the
                // calls return.
                if (_digitalBitfieldLabel != value)
                {
                    _digitalBitfieldLabel = value;


                    // If no ancestor group is found, or it has no VarList, only this variable's
                    // label changes.
                    var group = GetAncestorGroupNode();

                    if (group != null)
                    {
                        if (group.VarList != null)
                        {
                            var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                                                          .Where(v => v.Address == this.Address);

                            foreach (var digitalVariable in bitMembers)
                            {
                                digitalVariable.DigitalBitfieldLabel = _digitalBitfieldLabel;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the given address rather than this variable's Address. It returns the label of the
        /// first matching digital variable, or an empty string if there is no group, list or match.
        /// </summary>
        public string GetBitifieldLabelByAddress(int bitfieldAddress)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                                                   .Where(v => v.Address == bitfieldAddress);

                    // Returns on the first element, so with several members only the first in
                    // VarList order counts. Its label may still be null.
                    foreach (var digitalVariable in bitMembers)
                    {
                        return digitalVariable.DigitalBitfieldLabel;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Moves a whole bitfield to a new address. Every digital member at the current Address,
        /// this variable included, is re-addressed through AddressHexSet, so bad hex input moves
        /// them all to 0.
        /// </summary>
        public void SetBitfieldAddress(string newHexAddress)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    // The LINQ filter is lazy and runs during the loop. Capturing the address
                    // first keeps the remaining members matching after this variable's own Address
                    // has already changed.
                    var oldAddress = Address;

                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                                                   .Where(v => v.Address == oldAddress);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.AddressHexSet(newHexAddress);
                    }
                }
            }
        }

        /// <summary>
        /// Applies FuncR to every digital member at this Address, this variable included. The
        /// filter runs lazily, which is fine because FuncR is not part of it.
        /// </summary>
        public void SetBitfieldModbusReadFunction(MODBUS_READ_FN newMbFn)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                                                   .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.FuncR = newMbFn;
                    }
                }
            }
        }

        public void SetBitfieldModbusWriteFunction(MODBUS_WRITE_FN newMbFn)
        {
            var group = GetAncestorGroupNode();
            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.FuncW = newMbFn;
                    }
                }
            }
        }

        /// <summary>
        /// Each member's VarType setter also recomputes its LengthInByte.
        /// </summary>
        public void SetBitfieldVarType(VARTYPE newVarType)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.VarType = newVarType;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the swap combination to every digital member at this Address, this variable
        /// included.
        /// </summary>
        public void SetBitifieldSwapComb(SwapTypeBit newSwapComb)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.SwapComb = newSwapComb;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the priority to every digital member at this Address, this variable included.
        /// </summary>
        public void SetBitifieldPriority(VariablePriorityLevelEnum newPriority)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.Priority = newPriority;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the control variable name to every digital member at this Address, this variable
        /// included.
        /// </summary>
        public void SetBitifieldControlVariableName(string newControlVariableName)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.ControlVariableName = newControlVariableName;
                    }
                }
            }
        }

        /// <summary>
        /// Each member goes through the InitialValue setter, so spaces are stripped and an empty
        /// value becomes "0" for all of them.
        /// </summary>
        public void SetBitfieldInitialValue(string hexValue)
        {
            var group = GetAncestorGroupNode();

            if (group != null)
            {
                if (group.VarList != null)
                {
                    var bitMembers = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                        .Where(v => v.Address == Address);

                    foreach (var digitalVariable in bitMembers)
                    {
                        digitalVariable.InitialValue = hexValue;
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// MemberwiseClone copies fields one by one: the struct fields are duplicated, but the
        /// clone shares the same Rules, DigitalWarnings and BitModeList list instances and the same
        /// parent.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Without newParent, the copy keeps this variable's parent and ids; with it, the copy
        /// takes the new group's parent and ids. The cast expects Parent to be a DriverGroup or
        /// null.
        /// </summary>
        public DriverVar GetCopy(DriverGroup newParent = null)
        {
            DriverGroup parent;
            long driverId;
            int configId;
            int groupId;

            if (newParent != null)
            {
                parent = newParent;
                driverId = newParent.IdDriver;
                configId = newParent.IdDriverConfig;
                groupId = newParent.IdDriverGroup;
            }
            else
            {
                parent = (DriverGroup)this.Parent;
                driverId = this.IdDriver;
                configId = this.IdDriverConfig;
                groupId = this.IdDriverGroup;
            }

            // The initializer runs in order. Parent, Name and Address are set before
            // DigitalBitfieldLabel, whose setter can then propagate into the parent group. VarType
            // comes after LengthInByte and StringLen, so the copy's width is the one VarType
            // derives: a STRING with StringLen 12 ends up with 12. InitialValue is not copied and
            // stays "0".
            var newVar = new DriverVar()
            {
                Parent = parent,
                IdDriver = driverId,
                IdDriverConfig = configId,
                IdDriverGroup = groupId,
                Name = this.Name,
                Address = this.Address,
                BindType = this.BindType,
                BlockAddress = this.BlockAddress,
                ClonedFromName = this.ClonedFromName,
                ComplexFormula = this.ComplexFormula,
                ControlVariableName = this.ControlVariableName,
                Defuse = this.Defuse,
                Formula = this.Formula,
                FormulaVar = this.FormulaVar,
                FuncR = this.FuncR,
                FuncW = this.FuncW,
                GroupType = this.GroupType,
                Label = this.Label,
                LengthInByte = this.LengthInByte,
                Limits = this.Limits,
                PhaseId = this.PhaseId,
                Priority = this.Priority,
                Storage = this.Storage,
                StringLen = this.StringLen,
                SwapComb = this.SwapComb,
                System = this.System,
                Timer = this.Timer,
                Unit = this.Unit,
                VarOpType = this.VarOpType,
                VarType = this.VarType,
                Weight = this.Weight,
                DigitalPosition = this.DigitalPosition,
                DigitalBitfieldLabel = this.DigitalBitfieldLabel,
                TwinMode = this.TwinMode,
                TwinGroup = this.TwinGroup,
                TwinVar = this.TwinVar,
                NotReal = this.NotReal,
                IsBitMode = this.IsBitMode,
                IsStateMode = this.IsStateMode
            };

            // DefaultNameTags is a field, so its parts can be assigned in place on the new object.
            newVar.DefaultNameTags.VarName = DefaultNameTags.VarName;
            newVar.DefaultNameTags.VarType = DefaultNameTags.VarType;
            newVar.DefaultNameTags.VarIndex = DefaultNameTags.VarIndex;

            // Each rule is copied and given the copy's driver and group ids. If a source list is
            // null, the copy keeps the empty list its constructor made.
            if (this.Rules != null)
            {
                newVar.Rules = new List<DriverVarRules>();

                foreach (var rule in this.Rules)
                {
                    var newRule = rule.GetCopy();
                    newRule.IdDriver = driverId;
                    newRule.IdDrvGroup = groupId;

                    newVar.Rules.Add(newRule);
                }
            }

            if (this.BitModeList != null)
            {
                newVar.BitModeList = new List<DriverBitMode>();

                foreach (var bit in this.BitModeList)
                {
                    newVar.BitModeList.Add(bit.GetCopy());
                }
            }

            if (this.DigitalWarnings != null)
            {
                newVar.DigitalWarnings = new List<DriverLabel>();

                foreach (var label in this.DigitalWarnings)
                {
                    newVar.DigitalWarnings.Add(label.GetCopy());
                }
            }
            
            return newVar;
        }
        /// <summary>
        /// A culture-sensitive prefix test that needs a non-null Name. The prefixes don't overlap,
        /// so the order of the checks doesn't change the result. Any name without one of them is
        /// Electric.
        /// </summary>
        private VariableFamilyEnum GetVariableFamily()
        {
            VariableFamilyEnum family;

            if (Name.StartsWith("genvar")) family = VariableFamilyEnum.Generic;
            else if (Name.StartsWith("ctrlvar")) family = VariableFamilyEnum.Control;
            else if (Name.StartsWith("infovar")) family = VariableFamilyEnum.Info;
            else if (Name.StartsWith("digitvar")) family = VariableFamilyEnum.Digital;
            else if (Name.StartsWith("multivar")) family = VariableFamilyEnum.MultiState;
            else family = VariableFamilyEnum.Electric;

            return family;
        }

        /// <summary>
        /// For example, DigitalPosition 3 and Label "Alarm" give "3: Alarm".
        /// </summary>
        public string GetDigitalTreeNodeLabel()
        {
            return $"{DigitalPosition}: {Label}";
        }

        /// <summary>
        /// For example, Address 26 and label "Status" give "0x001Ah: Status".
        /// </summary>
        public string GetBitfieldTreeNodeLabel()
        {
            return $"0x{AddressHexGet()}h: {DigitalBitfieldLabel}";
        }

        /// <summary>
        /// Returns the digital members that share this Address, this variable included, but only
        /// inside a DIGITAL_IN or DIGITAL_OUT group. It returns null rather than an empty list when
        /// that doesn't apply or VarList is empty.
        /// </summary>
        public IEnumerable<DriverVar> GetBitfieldVariables()
        {
            var group = GetAncestorGroupNode();

            // The null check comes first so that GroupType is never read from a missing group.
            bool isBitfieldable = group is not null && ((group.GroupType == GroupType.DIGITAL_IN) || (group.GroupType == GroupType.DIGITAL_OUT));

            if (group is not null && isBitfieldable)
            {
                if (group.VarList.Any())
                {
                    var digitalBits = group.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Digital)
                                                   .Where(v => v.Address == Address)
                                                   .ToList();

                    return digitalBits;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks only at the direct Parent, not at further ancestors, and returns null if Parent is
        /// not a DriverGroup.
        /// </summary>
        public IList<DriverVar> GetSiblings()
        {
            if (Parent is not DriverGroup group)
            {
                return null;
            }

            // For a digital variable, the siblings are all entries at the same Address sorted by
            // DigitalPosition. This filter does not check their family.
            if (VarFamily is VariableFamilyEnum.Digital)
            {
                var digitalKeeper = group.VarList.Where(v => v.Address == Address)
                                                 .OrderBy(v => v.DigitalPosition)
                                                 .ToList();

                return digitalKeeper;
            }

            // A new list, so callers can reorder or edit it without changing the group's VarList.
            var genericList = group.VarList.ToList();

            return genericList;
        }

        public bool IsAClonedVariable()
        {
            return !string.IsNullOrEmpty(ClonedFromName);
        }

        /// <summary>
        /// Finds the variable this one was cloned from by an exact, case-sensitive name match in
        /// the ancestor group. It falls back to this variable itself when it isn't a clone or no
        /// match exists.
        /// </summary>
        public DriverVar GetBaseVariable()
        {
            if (IsAClonedVariable())
            {
                var group = GetAncestorGroupNode();

                if (group != null)
                {
                    var baseVariables = group.VarList.FirstOrDefault(v => v.Name.Equals(ClonedFromName));

                    if (baseVariables != null)
                    {
                        return baseVariables;
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Refreshes a clone's settings from its base variable. If the base can't be found,
        /// GetBaseVariable returns this object, and every assignment copies a value onto itself.
        /// </summary>
        public void UpdatedClonedVariable()
        {
            if (IsAClonedVariable())
            {
                var basedVariable = GetBaseVariable();

                Address = basedVariable.Address;
                VarType = basedVariable.VarType;
                VarOpType = basedVariable.VarOpType;
                LengthInByte = basedVariable.LengthInByte;
                FuncR = basedVariable.FuncR;
                FuncW = basedVariable.FuncW;

                // Moves the clone under the base's parent and copies the base's ids. Name,
                // ClonedFromName, InitialValue, the lists, IsBitMode and IsStateMode are left as
                // they were.
                Parent = basedVariable.Parent;
                IdDriver = basedVariable.IdDriver;
                IdDriverConfig = basedVariable.IdDriverConfig;
                IdDriverGroup = basedVariable.IdDriverGroup;
                Address = basedVariable.Address;
                BindType = basedVariable.BindType;
                BlockAddress = basedVariable.BlockAddress;
                ComplexFormula = basedVariable.ComplexFormula;
                ControlVariableName = basedVariable.ControlVariableName;
                Defuse = basedVariable.Defuse;
                Formula = basedVariable.Formula;
                FormulaVar = basedVariable.FormulaVar;
                FuncR = basedVariable.FuncR;
                FuncW = basedVariable.FuncW;
                GroupType = basedVariable.GroupType;
                Label = basedVariable.Label;
                LengthInByte = basedVariable.LengthInByte;
                Limits = basedVariable.Limits;
                PhaseId = basedVariable.PhaseId;
                Priority = basedVariable.Priority;
                Storage = basedVariable.Storage;
                StringLen = basedVariable.StringLen;
                SwapComb = basedVariable.SwapComb;
                System = basedVariable.System;
                Timer = basedVariable.Timer;
                Unit = basedVariable.Unit;
                VarOpType = basedVariable.VarOpType;
                VarType = basedVariable.VarType;
                Weight = basedVariable.Weight;
                DigitalPosition = basedVariable.DigitalPosition;
                DigitalBitfieldLabel = basedVariable.DigitalBitfieldLabel;
                TwinMode = basedVariable.TwinMode;
                TwinGroup = basedVariable.TwinGroup;
                TwinVar = basedVariable.TwinVar;
                NotReal = basedVariable.NotReal;
            }
        }

        /// <summary>
        /// Copies the settings and the three lists, each element through its own GetCopy, but
        /// leaves Parent, the ids and DefaultNameTags at their defaults. Rules keep their own
        /// driver and group ids. InitialValue stays "0".
        /// </summary>
        public DriverVar MakeShallowCopy()
        {
            // As in GetCopy, VarType is assigned after LengthInByte, so the copy's width is
            // recomputed from the type.
            DriverVar newVar = new DriverVar()
            {
                Name = this.Name,
                Address = this.Address,
                BindType = this.BindType,
                BlockAddress = this.BlockAddress,
                ClonedFromName = this.ClonedFromName,
                ComplexFormula = this.ComplexFormula,
                ControlVariableName = this.ControlVariableName,
                Defuse = this.Defuse,
                Formula = this.Formula,
                FormulaVar = this.FormulaVar,
                FuncR = this.FuncR,
                FuncW = this.FuncW,
                GroupType = this.GroupType,
                Label = this.Label,
                LengthInByte = this.LengthInByte,
                Limits = this.Limits,
                PhaseId = this.PhaseId,
                Priority = this.Priority,
                Storage = this.Storage,
                StringLen = this.StringLen,
                SwapComb = this.SwapComb,
                System = this.System,
                Timer = this.Timer,
                Unit = this.Unit,
                VarOpType = this.VarOpType,
                VarType = this.VarType,
                Weight = this.Weight,
                DigitalPosition = this.DigitalPosition,
                DigitalBitfieldLabel = this.DigitalBitfieldLabel,
                TwinMode = this.TwinMode,
                TwinGroup = this.TwinGroup,
                TwinVar = this.TwinVar,
                NotReal = this.NotReal,
                IsBitMode = this.IsBitMode,
                IsStateMode = this.IsStateMode
            };

            if (this.Rules != null)
            {
                newVar.Rules = new List<DriverVarRules>();
                
                foreach (var rule in this.Rules)
                {
                    var newRule = rule.GetCopy();
                    newVar.Rules.Add(newRule);
                }
            }

            if (this.BitModeList != null)
            {
                newVar.BitModeList = new List<DriverBitMode>();

                foreach (DriverBitMode bit in this.BitModeList)
                {
                    newVar.BitModeList.Add(bit.GetCopy());
                }
            }

            if (this.DigitalWarnings != null)
            {
                newVar.DigitalWarnings = new List<DriverLabel>();

                foreach (var label in this.DigitalWarnings)
                {
                    newVar.DigitalWarnings.Add(label.GetCopy());
                }
            }

            return newVar;
        }

        /// <summary>
        /// Overwrites this variable's settings with its twin's, but keeps its own Name, Label, ids,
        /// Parent, InitialValue, twin settings, bit/state mode flags and BitModeList.
        /// </summary>
        public void TwinVariableUpdate(DriverVar twin)
        {
            Address = twin.Address;
            BindType = twin.BindType;
            BlockAddress = twin.BlockAddress;
            ClonedFromName = twin.ClonedFromName;
            ComplexFormula = twin.ComplexFormula;
            ControlVariableName = twin.ControlVariableName;
            Defuse = twin.Defuse;
            Formula = twin.Formula;
            FormulaVar = twin.FormulaVar;
            FuncR = twin.FuncR;
            FuncW = twin.FuncW;
            GroupType = twin.GroupType;
            LengthInByte = twin.LengthInByte;
            Limits = twin.Limits;
            PhaseId = twin.PhaseId;
            Priority = twin.Priority;
            Storage = twin.Storage;
            StringLen = twin.StringLen;
            SwapComb = twin.SwapComb;
            System = twin.System;
            Timer = twin.Timer;
            Unit = twin.Unit;
            VarOpType = twin.VarOpType;
            VarType = twin.VarType;
            Weight = twin.Weight;
            DigitalPosition = twin.DigitalPosition;
            DigitalBitfieldLabel = twin.DigitalBitfieldLabel;
            NotReal = twin.NotReal;

            // Replaces the rules with copies whose ids are left as GetCopy produced them. This
            // needs both this variable's and the twin's lists to be non-null.
            Rules.Clear();
            foreach (var rule in twin.Rules)
            {
                var ruleCopy = rule.GetCopy();
                Rules.Add(ruleCopy);
            }

            DigitalWarnings.Clear();
            foreach (var label in twin.DigitalWarnings)
            {
                DigitalWarnings.Add(label.GetCopy());
            }
        }

        /// <summary>
        /// A null on either side gives false, even when both are null.
        /// </summary>
        public static bool AreEqual(DriverVar a, DriverVar b)
        {
            var areEquals = true;

            if (a == null || b == null)
            {
                return false;
            }

            // Compares the settings field by field. Formula, FormulaVar, InitialValue,
            // DefaultNameTags, the id fields and the three lists are not part of the comparison.
            areEquals = areEquals && a.Name == b.Name;
            areEquals = areEquals && a.Address == b.Address;
            areEquals = areEquals && a.BindType == b.BindType;
            areEquals = areEquals && a.BlockAddress == b.BlockAddress;
            areEquals = areEquals && a.ClonedFromName == b.ClonedFromName;
            areEquals = areEquals && a.ComplexFormula == b.ComplexFormula;
            areEquals = areEquals && a.ControlVariableName == b.ControlVariableName;
            areEquals = areEquals && a.Defuse == b.Defuse;

            areEquals = areEquals && a.FuncR == b.FuncR;
            areEquals = areEquals && a.FuncW == b.FuncW;
            areEquals = areEquals && a.GroupType == b.GroupType;
            areEquals = areEquals && a.Label == b.Label;
            areEquals = areEquals && a.LengthInByte == b.LengthInByte;

            // Limits are compared by value through VariableLimits.AreEqual, so two unset limits
            // count as equal.
            areEquals = areEquals && VariableLimits.AreEqual(a.Limits, b.Limits);

            areEquals = areEquals && a.PhaseId == b.PhaseId;
            areEquals = areEquals && a.Priority == b.Priority;
            areEquals = areEquals && a.Storage == b.Storage;
            areEquals = areEquals && a.StringLen == b.StringLen;
            areEquals = areEquals && a.SwapComb == b.SwapComb;
            areEquals = areEquals && a.System == b.System;
            areEquals = areEquals && a.Timer == b.Timer;
            areEquals = areEquals && a.Unit == b.Unit;
            areEquals = areEquals && a.VarOpType == b.VarOpType;
            areEquals = areEquals && a.VarType == b.VarType;
            areEquals = areEquals && a.Weight == b.Weight;
            areEquals = areEquals && a.DigitalPosition == b.DigitalPosition;
            areEquals = areEquals && a.DigitalBitfieldLabel == b.DigitalBitfieldLabel;


            areEquals = areEquals && a.TwinMode == b.TwinMode;
            areEquals = areEquals && a.TwinGroup == b.TwinGroup;
            areEquals = areEquals && a.TwinVar == b.TwinVar;

            areEquals = areEquals && a.NotReal == b.NotReal;


            areEquals = areEquals && a.IsBitMode == b.IsBitMode;

            areEquals = areEquals && a.IsStateMode == b.IsStateMode;

            return areEquals;
        }
    }
}
