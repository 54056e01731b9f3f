namespace FENTATIA.Model.Management.Relationships
{
    /// <summary>
    /// A relationship: the rule (label, measure unit, null handling, scaling and decimals) that the
    /// controller's database applies to the values of the signals linked to it by name. System
    /// relationships come from the signals of the installation; the user defines the others.
    /// </summary>
    public class Relationship
    {
        /// <summary>
        /// -1: the relationship does not work with decimals.
        /// </summary>
        public const int DefaultDecimals = -1;

        /// <summary>
        /// A new relationship is neutral: multipliers and divisors of 1, offsets and exponent of 0,
        /// no null handling.
        /// </summary>
        public Relationship(string relationshipName)
        {
            RelationshipName = relationshipName;
            Label = string.Empty;
            MeasureUnit = string.Empty;
            NullReplaceWith = string.Empty;
            ScalingM1 = 1;
            ScalingM2 = 1;
            ScalingD1 = 1;
            ScalingD2 = 1;
            Decimals = DefaultDecimals;
        }

        public string RelationshipName { get; }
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
        public bool IsUserDefine { get; set; }
    }
}
