/*
 * Settings for a temperature zone: display flags, which probes are present, fancoil use with
 * heating and cooling speed counts, and a default, minimum and maximum value for each of the
 * numbered heating and cooling sets S1 to S3. For example ConfigFlags = 9 (binary 1001) sets bits
 * 0 and 3, so per the bit notes values show at 0.1 resolution and room temperature uses the normal
 * display function.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsTemperatureZone : DynamicSettingsBase
    {
        /// <summary>
        /// configFlags.bit0: Display value with 0.1 resolution; 
        /// 1: Display ventilation setpoint as percentage; 
        /// 2: Display heating and cooling setpoints in Celsius only;
        /// 3: Display room temperature as normal display function.
        /// </summary>
        public int ConfigFlags { get; set; }

        public bool ProbeHeat { get; set; }

        public bool ProbeCool { get; set; }

        public bool ProbeAux { get; set; }

        public bool ProbeRoom { get; set; }

        public bool ProbeOutdoor { get; set; }

        public bool Fancoil { get; set; }

        public int HeatingSpeedNumber { get; set; }

        public int CoolingSpeedNumber { get; set; }

        /// <summary>
        /// Each Def/Min/Max triple is independent: HeatS1Def = 30 with HeatS1Max = 25 is accepted
        /// as is, and nothing ties the speed counts above to how many sets are filled.
        /// </summary>
        public double HeatS1Def { get; set; }

        public double HeatS1Min { get; set; }

        public double HeatS1Max { get; set; }

        public double HeatS2Def { get; set; }

        public double HeatS2Min { get; set; }

        public double HeatS2Max { get; set; }

        public double HeatS3Def { get; set; }

        public double HeatS3Min { get; set; }

        public double HeatS3Max { get; set; }

        public double CoolS1Def { get; set; }

        public double CoolS1Min { get; set; }

        public double CoolS1Max { get; set; }

        public double CoolS2Def { get; set; }

        public double CoolS2Min { get; set; }

        public double CoolS2Max { get; set; }

        public double CoolS3Def { get; set; }

        public double CoolS3Min { get; set; }

        public double CoolS3Max { get; set; }

        public bool ZoneDisplay { get; set; }
    }
}
