/*
 * Holds a slave_zone entry: nullable group, index and ref values, plus a list of connected modules
 * that grows through Add.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.slave_zone)]
    internal class FCSlaveZoneConstant : FCSerializableBase
    {
        public FCSlaveZoneConstant()
        {
            // Starting with an empty list lets Add work at once. If null is assigned through the
            // setter, Add would throw.
            ConnectedModules = new List<FCSerializableBase>();
        }

        [SerializationTag(FunctionConfigurationTags.group)]
        public int? Group { get; set; }

        [SerializationTag(FunctionConfigurationTags.index)]
        public int? Index { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword ref serve as the tag member name.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.@ref)]
        public double? Ref { get; set; }

        [SerializationTag(FunctionConfigurationTags.connected_modules)]
        public List<FCSerializableBase> ConnectedModules { get; set; }

        public void Add(FCDimmerConnectedModule connectedModule)
        {
            ConnectedModules.Add(connectedModule);
        }
    }
}
