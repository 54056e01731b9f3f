/*
 * Describes how a value is exposed over BACnet: its range, decimal resolution, unit label, BACnet
 * unit code and change-of-value step. Three constructors fill it from an asset, from a signal's
 * properties, or from explicit values. Each of them sets Cov and CovMin to the step for the chosen
 * resolution through SizeBacHelper.
 */
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.EngUnit;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public class SizeBac
    {
        /// <summary>
        /// Control resolution. 0=1, 1=0.1, 2=0.01, 3=0.001
        /// </summary>
        public int Resolution { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }

        public string Label { get; set; }

        public int UnitCode { get; set; }
        /// <summary>
        /// Set only by the asset constructor; otherwise it stays 0.
        /// </summary>
        public double Multiplier { get; set; }
        public bool ManageInvalid { get; set; }
        /// <summary>
        /// True when Min or Max is nonzero, since a range of 0 to 0 means no range.
        /// </summary>
        public bool ManageMinMax { get; set; }
        public bool CovEnable { get; set; }
        public double Cov { get; set; }
        public double CovMin { get; set; }

        public SizeBac(IAsset ass)
        {
            Multiplier = AssetHelper.GetMultiplier(ass);

            switch (ass)
            {
                case AssetBool _:
                    Min = 0;
                    Max = 1;
                    break;
                case AssetInt aInt:
                    // A range of 0 to 0 counts as unset and leaves Min and Max at 0.
                    if (aInt.Min != 0 || aInt.Max != 0)
                    {
                        Max = aInt.Max;
                        Min = aInt.Min;
                    }
                    break;
                case AssetDouble aDouble:
                    if (aDouble.Min != 0 || aDouble.Max != 0)
                    {
                        // Bounds are truncated to whole numbers, e.g. 12.7 becomes 12 and -0.5
                        // becomes 0.
                        Max = (int)aDouble.Max;
                        Min = (int)aDouble.Min;
                    }
                    break;
            }

            ManageMinMax = (Min != 0 || Max != 0);
            ManageInvalid = false;

            Resolution = 0;

            // A multiplier of 10, 100 or 1000 gives one, two or three decimals; e.g. 100 gives
            // Resolution 2 and a COV step of 0.01. Any other multiplier gives 0 decimals.
            switch (Multiplier)
            {
                case 10:
                    Resolution = 1;
                    break;
                case 100:
                    Resolution = 2;
                    break;
                case 1000:
                    Resolution = 3;
                    break;
                default:
                    Resolution = 0;
                    break;
            }

            Label = EngUnit.EngUnit.Instance.GetSymbol(ass.UnitLabel);
            UnitCode = EngUnit.EngUnit.Instance.GetBacnetCode(ass.UnitLabel);
            Cov = CovMin = SizeBacHelper.GetBacnetResolution(Resolution);
        }

        public SizeBac(ISignal iSig)
        {
            SignalProperty sp = iSig.GetSignalProperty();
            // Min and Max are copied from the signal only when at least one of them is nonzero.
            ManageMinMax = (sp.ValueMin.Value != 0 || sp.ValueMax.Value != 0);
            ManageInvalid = sp.WhenInvalid.Value == WhenInvalidAction.WhenInvalidActions.Fault;

            Resolution = (int)sp.Resolution.Value;

            if (ManageMinMax)
            {
                Min = sp.ValueMin.Value;
                Max = sp.ValueMax.Value;
            }

            // Bool and alarm signals are forced to a range of 0 to 1 after ManageMinMax has been
            // decided, so a boolean signal with no stored range gets this range but ManageMinMax
            // stays false.
            if ((iSig.GetSignalProperty().TypeFlag.Value).HasFlag(SignalProperty.SignalTypeEnum.Bool) || (iSig.GetSignalProperty().TypeFlag.Value).HasFlag(SignalProperty.SignalTypeEnum.Alarm))
            {
                Min = 0;
                Max = 1;
            }

            // The label is used as stored, unlike the asset constructor, which looks up the unit
            // symbol.
            Label = sp.LabelUnit.Value;
            UnitCode = EngUnit.EngUnit.Instance.GetBacnetCode(Label);
            CovMin = Cov = SizeBacHelper.GetBacnetResolution(Resolution);
        }

        public SizeBac(int res, double min, double max, string lab = null)
        {
            Resolution = res;
            Min = min;
            Max = max;
            ManageMinMax = (Min != 0 || Max != 0);
            ManageInvalid = false;

            // A null label is stored as an empty string.
            Label = string.IsNullOrEmpty(lab) ? string.Empty : lab;
            UnitCode = EngUnit.EngUnit.Instance.GetBacnetCode(Label);
            CovMin = Cov = SizeBacHelper.GetBacnetResolution(Resolution);
        }

        /// <summary>
        /// When it is necessary to subtract Cov in operations, the min must be greater than this number.
        /// </summary>
        public void CheckCov()
        {
            // E.g. a Cov of 0.005 with CovMin 0.01 is raised to 0.01, while larger values stay as
            // they are.
            if (Cov < CovMin)
                Cov = CovMin;
        }
    }

    public static class SizeBacHelper
    {
        public static double GetBacnetResolution(int res)
        {
            // Resolution 0 to 3 gives 10 to the power of minus res; any other value, including a
            // negative one, gives 1.
            switch (res)
            {
                case 0:
                    return 1;
                case 1:
                    return 0.1;
                case 2:
                    return 0.01;
                case 3:
                    return 0.001;
                default:
                    return 1;
            }
        }
    }
}
