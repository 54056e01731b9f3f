/*
 * Wraps one dimmer function id, and makes equality depend on that id alone.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCConnectedDimmerFunction : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.connected_dimmer)]
        public int DimmerFunctionId { get; set; }

        public override bool Equals(object obj)
        {
            // For a null or differently typed argument, the cast yields null, so Equals returns
            // false.
            FCConnectedDimmerFunction fcContainer = obj as FCConnectedDimmerFunction;
            if (fcContainer == null) return false;
            return DimmerFunctionId == fcContainer.DimmerFunctionId;
        }

        public override int GetHashCode()
        {
            // Equal ids give equal hashes, matching Equals. An int's hash is the value itself, so
            // id 5 hashes to 55.
            return DimmerFunctionId.GetHashCode()*11;
        }
    }
}
