/*
 * Describes how one Modbus value is scaled and encoded. It holds decimal resolution, multiplier,
 * raw and scaled range, register data type and the invalid sentinel. Three of the four
 * constructors finish by calling SizeDynamicHelper.CalculateFromResolutionMinMax. That helper sets
 * Multiplier to 10 to the power of Resolution and picks the smallest data type that holds the
 * scaled range. GetStatusInfo later checks a description against the limits of its data type, or
 * of a manually chosen one, and returns combined MapStatus flags. The helper's limit lookup writes
 * static fields that the calling method reads straight after.
 */
namespace FENTATIA.Model.GatewayModbus.Map
{
    using System;
    using System.Linq;
    using FENTATIA.Assets;
    using FENTATIA.EngUnit;
    using FENTATIA.Model.Core.Signals;
    using FENTATIA.Model.GatewayModbus;
    using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
    using FENTATIA.ObjectModel.OptionModels.Signals;
    using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

    public class SizeDynamic
    {
        /// <summary>
        /// Fixed-type form. It skips the helper, so Multiplier stays as given, Resolution and the
        /// scaled range stay 0, and no range checking is done.
        /// </summary>
        public SizeDynamic(RegEnum.DType dt, double mul = 1, String lab = null)
        {
            DataType = dt;
            Multiplier = mul;
            Label = string.IsNullOrEmpty(lab) ? string.Empty : lab;
            ManageMinMax = false;
            ManageInvalid = false;
        }
        /// <summary>
        /// Example: res 1, min 0, max 100 gives Multiplier 10 and a scaled range of 0 to 1000.
        /// Since 1000 &lt; 65535 the type becomes Uint16 with invalid 65535. Min and max both 0
        /// means no range.
        /// </summary>
        public SizeDynamic(int res, double min, double max, String lab = null)
        {
            Resolution = res;
            Min = min;
            Max = max;
            ManageMinMax = (Min != 0 || Max != 0);
            ManageInvalid = false;
            Label = string.IsNullOrEmpty(lab) ? string.Empty : lab;
            SizeDynamicHelper.CalculateFromResolutionMinMax(this);
        }

        /// <summary>
        /// Builds from an asset: bools get a 0 to 1 range, and ints or doubles take their bounds
        /// only when either bound is nonzero.
        /// </summary>
        public SizeDynamic(IAsset ass)
        {
            Multiplier = ass.GetMultiplier();
            if (ass is AssetBool)
            {
                Min = 0;
                Max = 1;
            }
            else if (ass is AssetInt)
            {
                var assetInt = ass as AssetInt;
                if (assetInt.Min != 0 || assetInt.Max != 0)
                {
                    Max = assetInt.Max;
                    Min = assetInt.Min;
                }
            }
            else if (ass is AssetDouble)
            {
                var assetDouble = ass as AssetDouble;
                if (assetDouble.Min != 0 || assetDouble.Max != 0)
                {
                    Max = assetDouble.Max;
                    Min = assetDouble.Min;
                }
            }
            // True for every bool asset, since its range is 0 to 1.
            ManageMinMax = (Min != 0 || Max != 0);
            ManageInvalid = false;
            Resolution = 0;

            // Only multipliers 1, 10, 100 and 1000 map to a resolution. Any other value, say 5,
            // leaves Resolution 0, so the helper then resets Multiplier to 1.
            if (Multiplier == 1) Resolution = 0;
            else if (Multiplier == 10) Resolution = 1;
            else if (Multiplier == 100) Resolution = 2;
            else if (Multiplier == 1000) Resolution = 3;
            // The label is the unit symbol looked up from the asset's unit label.
            Label = EngUnit.Instance.GetSymbol(ass.UnitLabel);

            SizeDynamicHelper.CalculateFromResolutionMinMax(this);
        }

        /// <summary>
        /// Builds from a signal's properties. Invalid handling is enabled only for the
        /// keep-last-value-with-Modbus-timeout action, and min/max are copied only when not both 0.
        /// </summary>
        public SizeDynamic(ISignal iSig)
        {
            SignalProperty s = iSig.GetSignalProperty();
            Label = s.LabelUnit.Value;
            ManageMinMax = !(s.ValueMin.Value == 0 && s.ValueMax.Value == 0);
            ManageInvalid = (s.WhenInvalid.Value == FENTATIA.Common.WhenInvalidAction.WhenInvalidActions.KeepLastValueTimeoutModbus);
            Resolution = (int)s.Resolution.Value;
            if (ManageMinMax)
            {
                Min = s.ValueMin.Value;
                Max = s.ValueMax.Value;
            }

            // Digital state and command signals are forced to 0 to 1. ManageMinMax was computed
            // earlier from the property values, so this line does not change it.
            if ((iSig.GetSignalProperty().TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.DigitalState))
              || (iSig.GetSignalProperty().TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.DigitalCommand)))
            {
                Min = 0;
                Max = 1;
            }


            // Passing the signal lets the helper take the type from the signal's default Modbus
            // format before applying the range.
            SizeDynamicHelper.CalculateFromResolutionMinMax(this, iSig);
        }

        //========================================
        public int Resolution { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public String Label { get; set; }
        public double Multiplier { get; set; }
        /// <summary>
        /// Min and Max times Multiplier: the values that actually travel in the register.
        /// </summary>
        public double MinScaled { get; set; }
        public double MaxScaled { get; set; }
        public RegEnum.DType DataType { get; set; }
        /// <summary>
        /// Sentinel for an invalid value, normally the top code of the chosen type.
        /// </summary>
        public double Invalid { get; set; }
        public bool ManageInvalid { get; set; }
        public bool ManageMinMax { get; set; }
    }

    /// <summary>
    /// Holds range constants and the logic that picks data types and checks limits. CalculateMinMax
    /// shares its results through static fields.
    /// </summary>
    public static class SizeDynamicHelper
    {
        /// <summary>
        /// Plus and minus 1e18 as doubles, used as the range and invalid value for the 64-bit and
        /// double types.
        /// </summary>
        public const double DoubleMin = (-1000000000000000.0 * 1000);
        public const double DoubleMax = (+1000000000000000.0 * 1000);
        public const Int64 Int64Min = (-1000000000000000000);
        public const Int64 Int64Max = 1000000000000000000;
        
        /// <summary>
        /// Scratch limits written by CalculateMinMax and read by GetStatusInfo and GetInvalid right
        /// after that call.
        /// </summary>
        private static double _min, _max, _invalid;

        /// <summary>
        /// A null description is ignored. Otherwise Multiplier is always recomputed from
        /// Resolution, so any multiplier set earlier is overwritten.
        /// </summary>
        public static void CalculateFromResolutionMinMax(SizeDynamic sd, ISignal iSig = null)
        {
            if (sd == null) return;

            // Resolutions other than 1, 2 or 3, including negative ones, give a multiplier of 1.
            sd.Multiplier = 1;
            switch (sd.Resolution)
            {
                case 1: sd.Multiplier = 10; break;
                case 2: sd.Multiplier = 100; break;
                case 3: sd.Multiplier = 1000; break;
            }

            // With a signal, the default Modbus format sets the type and the full scaled range.
            // For integer formats the invalid code sits one above the maximum, as in 65534 and
            // 65535.
            if (iSig != null)
            {
                switch ((VARTYPE)iSig.ToolElement.DefaultModbusFormat)
                {
                    case VARTYPE.SHORT16_BE: // int
                        sd.DataType = RegEnum.DType.Int16;
                        sd.Invalid = 32767;
                        sd.MinScaled = -32768;
                        sd.MaxScaled = 32766;
                        break;
                    case VARTYPE.BINARY32_BE: // unsigned int
                        sd.DataType = RegEnum.DType.Uint32;
                        sd.Invalid = 4294967295;
                        sd.MinScaled = 0;
                        sd.MaxScaled = 4294967294;
                        break;
                    case VARTYPE.LONG32_BE: // signed long
                        sd.DataType = RegEnum.DType.Int32;
                        sd.Invalid = 2147483647;
                        sd.MinScaled = -2147483648;
                        sd.MaxScaled = 2147483646;
                        break;
                    case VARTYPE.LONG64_BE: // signed 64-bit int
                        sd.DataType = RegEnum.DType.U64;
                        sd.Invalid = SizeDynamicHelper.DoubleMax;
                        sd.MinScaled = SizeDynamicHelper.DoubleMin;
                        sd.MaxScaled = SizeDynamicHelper.DoubleMax;
                        break;
                    case VARTYPE.FLOAT32_BE:  //double
                        sd.DataType = RegEnum.DType.Double;
                        sd.Invalid = SizeDynamicHelper.DoubleMax;
                        sd.MinScaled = SizeDynamicHelper.DoubleMin;
                        sd.MaxScaled = SizeDynamicHelper.DoubleMax;
                        break;
                    case VARTYPE.FLOAT64_BE: // double
                        sd.DataType = RegEnum.DType.LReal;
                        sd.Invalid = 3.4028234663852886e+38;
                        sd.MinScaled = -3.4028234663852886e+38;
                        sd.MaxScaled = 3.4028234663852886e+38;
                        break;
                    case VARTYPE.BINARY64_BE: // unsigned 64-bit
                        sd.DataType = RegEnum.DType.Binary64_BE;
                        sd.Invalid = double.MaxValue;
                        sd.MinScaled = double.MinValue;
                        sd.MaxScaled = double.MaxValue;
                        break;
                    default:
                        sd.DataType = RegEnum.DType.Uint16;
                        sd.Invalid = 65535;
                        sd.MinScaled = 0;
                        sd.MaxScaled = 65534;
                        break;
                }
            }

            // With no range the method stops here, keeping the type from the switch, or the
            // caller's type when no signal was given.
            if (sd.Min == 0 && sd.Max == 0) return;

            sd.MinScaled = sd.Min * sd.Multiplier;
            sd.MaxScaled = sd.Max * sd.Multiplier;

            // verif Max value
            double maxAbsValue = Math.Max(Math.Abs(sd.MinScaled + 1), sd.MaxScaled);
            // The sign of the unscaled Min chooses unsigned or signed, and maxAbsValue is the
            // larger of the maximum and the magnitude of the minimum plus 1. Example: min -100,
            // max 100, res 1 gives -999 and 1000. That is below 32767, so the type is Int16.
            if (sd.Min >= 0)
            {
                // Strict comparisons keep the top code free for the invalid value: a scaled max of
                // 65534 fits Uint16, but 65535 moves to Uint32.
                if (maxAbsValue < 65535)
                {
                    sd.DataType = RegEnum.DType.Uint16;
                    sd.Invalid = 65535;
                }
                else if (maxAbsValue < 4294967295)
                {
                    sd.DataType = RegEnum.DType.Uint32;
                    sd.Invalid = 4294967295;
                }
                else
                {
                    sd.DataType = RegEnum.DType.U64;
                    sd.Invalid = SizeDynamicHelper.DoubleMax;
                }
            }
            else
            {
                if (maxAbsValue < 32767)
                {
                    sd.DataType = RegEnum.DType.Int16;
                    sd.Invalid = 32767;
                }
                else if (maxAbsValue < 2147483647)
                {
                    sd.DataType = RegEnum.DType.Int32;
                    sd.Invalid = 2147483647;
                }
                else
                {
                    sd.DataType = RegEnum.DType.Double;
                    sd.Invalid = SizeDynamicHelper.DoubleMax;
                }
            }
        }

        /// <summary>
        /// Returns Ok when sd is null or has no range to manage. Otherwise the out-of-range flags
        /// are OR-ed together, for example a MinScaled of -10 against Uint16 sets InfMin.
        /// </summary>
        public static MapStatus GetStatusInfo(SizeDynamic sd, bool manual, int dataTypeManual)
        {
            MapStatus ret = MapStatus.Ok;

            if (sd == null) return ret;

            if (sd.ManageMinMax)
            {
                var dt = sd.DataType;
                // A manual choice replaces the computed type, with the int cast straight to the
                // enum.
                if (manual) dt = (RegEnum.DType)dataTypeManual;
                CalculateMinMax(dt);
                ret |= (sd.MinScaled < _min) ? MapStatus.InfMin : 0;
                ret |= (sd.MaxScaled > _max) ? MapStatus.SupMax : 0;

                if (sd.ManageInvalid)
                {
                    // Overwrites sd.Invalid with the chosen type's sentinel as a side effect
                    // before the conflict checks run.
                    sd.Invalid = _invalid;
                    ret |= (sd.Invalid >= sd.MinScaled && sd.Invalid <= sd.MaxScaled) ? MapStatus.InvalidConflictMinMax : 0;
                    ret |= (sd.Invalid <= _min) ? MapStatus.InvalidConflictRegisterMin : 0;
                    ret |= (sd.Invalid <= _max) ? MapStatus.InvalidConflictRegisterMax : 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Any type not matched below keeps the Uint16 defaults. For integer types max is one below
        /// invalid, while for the 64-bit and float types invalid equals max.
        /// </summary>
        private static void CalculateMinMax(RegEnum.DType dt)
        {
            _invalid = 65535;
            _max = 65534;
            _min = 0;
            switch (dt)
            {
                case RegEnum.DType.Uint16:
                    _invalid = 65535;
                    _max = 65534;
                    _min = 0;
                    break;
                case RegEnum.DType.Int16:
                    _invalid = 32767;
                    _max = 32766;
                    _min = -32768;
                    break;
                case RegEnum.DType.Uint32:
                    _invalid = 4294967295;
                    _max = 4294967294;
                    _min = 0;
                    break;
                case RegEnum.DType.Int32:
                    _invalid = 2147483647;
                    _max = 2147483646;
                    _min = -2147483648;
                    break;
                case RegEnum.DType.U64:
                    _invalid = SizeDynamicHelper.DoubleMax;
                    _max = SizeDynamicHelper.DoubleMax;
                    _min = 0;
                    break;
                case RegEnum.DType.Double:
                    _invalid = SizeDynamicHelper.DoubleMax;
                    _max = SizeDynamicHelper.DoubleMax;
                    _min = SizeDynamicHelper.DoubleMin;
                    break;
                case RegEnum.DType.LReal:
                    _invalid = 3.4028234663852886e+38;
                    _max = 3.4028234663852886e+38;
                    _min = -3.4028234663852886e+38;
                    break;
                case RegEnum.DType.Binary64_BE:
                    _invalid = SizeDynamicHelper.DoubleMax;
                    _max = (SizeDynamicHelper.DoubleMax);
                    _min = SizeDynamicHelper.DoubleMin;
                    break;
            }
        }

        /// <summary>
        /// Unknown type codes fall back to the Uint16 sentinel 65535.
        /// </summary>
        public static double GetInvalid(int dataType)
        {
            CalculateMinMax((RegEnum.DType)dataType);
            return _invalid;
        }
    }

}
