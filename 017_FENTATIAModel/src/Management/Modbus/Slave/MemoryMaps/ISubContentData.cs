using FENTATIA.Model.Parameters.v2;
using System;

namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps {
    /// <summary>
    /// Describe a sub data item on a memory block content
    /// </summary>
    public interface ISubContentData {

        /// <summary>
        /// Data type definition
        /// </summary>
        string DataType { get; }

        /// <summary>
        /// Measure units used for this value
        /// </summary>
        string EngUnit { get; }

        /// <summary>
        /// Specify the label for this data value
        /// </summary>
        String Name { get; }

        /// <summary>
        /// Number of modbus registers needed by this element
        /// </summary>
        int NumOfWords { get; }

        /// <summary>
        /// Offset for this value inside the memory location;
        /// </summary>
        int Offset { get; }

        /// <summary>
        /// Unique element identifier
        /// </summary>
        string SystemName { get; }

    }
}
