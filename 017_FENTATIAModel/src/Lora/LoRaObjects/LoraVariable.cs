/*
 * Describes one measured variable with its label, scaling, unit, sampling flags and per-sample
 * headers. The interval is read from the owning device.
 */
namespace FENTATIA.Model.Lora.LoRaObjects
{
    public class LoraVariable
    {
        public LoraDevice Owner { get; internal set; }

        /// <summary>
        /// Null when the variable has no owner.
        /// </summary>
        public int? TimeInterval => Owner?.TimeInterval;

        public string Name { get; internal set; }

        public string Label { get; internal set; }

        public double? Multiplier { get; internal set; }

        public string Format { get; internal set; }

        public string MeasureUnit { get; internal set; }

        public SamplingTypeEnum Sampling { get; internal set; }

        public string HeaderCounter { get; internal set; }

        public string HeaderAvg { get; internal set; }

        public string HeaderMin { get; internal set; }

        public string HeaderMax { get; internal set; }

        public string HeaderInst { get; internal set; }

        /// <summary>
        /// Sampling is a flag set, so several of these can be true together. Example: Avg | Max
        /// makes IsAvg and IsMax true and the others false.
        /// </summary>
        public bool IsCounter => Sampling.HasFlag(SamplingTypeEnum.Counter);

        public bool IsAvg => Sampling.HasFlag(SamplingTypeEnum.Avg);

        public bool IsMin => Sampling.HasFlag(SamplingTypeEnum.Min);

        public bool IsMax => Sampling.HasFlag(SamplingTypeEnum.Max);

        public bool IsInst => Sampling.HasFlag(SamplingTypeEnum.Inst);

        /// <summary>
        /// Sampling goes back to Inst alone. Format and MeasureUnit keep their values.
        /// </summary>
        public void Reset()
        {
            Owner = null;
            Name = string.Empty;
            Label = string.Empty;
            Multiplier = null;
            Sampling = SamplingTypeEnum.Inst;
            HeaderCounter = string.Empty;
            HeaderAvg = string.Empty;
            HeaderMin = string.Empty;
            HeaderMax = string.Empty;
            HeaderInst = string.Empty;
        }
    }
}
