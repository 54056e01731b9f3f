/*
 * Settings for a math function with four argument values: a Flags bitmask and, for each of values
 * 1 to 4, its own label, resolution and min/max range. With Flags = 5 (binary 0101), bits 0 and 2
 * are set, which the bit notes map to negating the first and third argument values. Nothing keeps
 * each Min below its Max.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsMath : DynamicSettingsBase
    {
        /// <summary>
        /// flg_0: 1= fx_arg_val_1 negation, flg_01: 1 = fx_arg_val_2 negation
        /// flg_2: 1= fx_arg_val_3 negation, flg_3: 1 = fx_arg_val_4 negation
        /// </summary>
        public int Flags { get; set; }

        public string Val1Label { get; set; }

        public int Val1Resolution { get; set; }

        public double Val1Max { get; set; }

        public double Val1Min { get; set; }

        public string Val2Label { get; set; }

        public int Val2Resolution { get; set; }

        public double Val2Max { get; set; }

        public double Val2Min { get; set; }

        public string Val3Label { get; set; }

        public int Val3Resolution { get; set; }

        public double Val3Max { get; set; }

        public double Val3Min { get; set; }

        public string Val4Label { get; set; }

        public int Val4Resolution { get; set; }

        public double Val4Max { get; set; }

        public double Val4Min { get; set; }
    }
}
