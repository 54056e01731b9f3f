namespace FENTATIA.Model.Management.Upgrader.Rule.Deserializer.V02
{
    /// <summary>
    /// String constraint for defining rules on tool version
    /// </summary>
    public static class StringConstraint
    {
         /// <summary>
        /// Constant Greater equal than
        /// </summary>
        public const string GreaterEqualThan = ">=";
        
        /// <summary>
        /// Constant Less equal than
        /// </summary>
        public const string LessEqualThan = "<=";

        /// <summary>
        /// Constant Equal
        /// </summary>
        public const string Equal = "=";

        /// <summary>
        /// Constant Less than
        /// </summary>
        public const string LessThan = "<";

        /// <summary>
        /// Constant Greater than
        /// </summary>
        public const string GreaterThan = ">";
    }
}
