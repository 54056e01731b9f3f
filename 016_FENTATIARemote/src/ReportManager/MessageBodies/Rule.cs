/*
 * Per-value report settings: a label and unit, null-handling options, scaling factors and offsets,
 * and a decimal count.
 */
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.Remote.ReportManager.MessageBodies
{
    /// <summary>
    /// Regras de scaling e demais
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    public class Rule
    {
        /// <summary>
        /// Constante que informa que a regra não trabalha com decimais, pertence a esta gama de tipos
        /// </summary>
        public const int DefaultDecimals = -1;

        /// <summary>
        /// Sets the multiplier and divisor factors to 1, both offsets and the exponent to 0, and
        /// null handling off with an empty replacement. Decimals starts at DefaultDecimals, and the
        /// strings start empty rather than null.
        /// </summary>
        public Rule()
        {
            NullOverride = false;
            NullCustomCheck = false;
            NullCustomValue = 0;
            NullReplaceWith = string.Empty;
            ScalingOffset = 0;
            ScalingM1 = 1;
            ScalingM2 = 1;
            ScalingD1 = 1;
            ScalingD2 = 1;
            ScalingExp = 0;
            ScalingOffset2 = 0;
            Decimals = DefaultDecimals;
            MeasureUnit = string.Empty;
            Label = string.Empty;
        }

        public string Label { get; set; }
        public string MeasureUnit { get; set; }
        public bool NullOverride { get; set; }
        public bool NullCustomCheck { get; set; }
        public double NullCustomValue { get; set; }
        public string NullReplaceWith { get; set; }
        public double ScalingOffset { get; set; }
        public double ScalingM1 { get; set; }
        public double ScalingM2 { get; set; }
        public double ScalingD1 { get; set; }
        public double ScalingD2 { get; set; }
        public double ScalingExp { get; set; }
        public double ScalingOffset2 { get; set; }
        public int Decimals { get; set; }
    }
}
