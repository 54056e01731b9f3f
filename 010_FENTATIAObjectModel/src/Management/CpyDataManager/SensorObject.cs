/*
 * Describes one sensor: ids for the sensor, web and network, its name, line, lane and position
 * numbers, SinAddress, part number and configuration index. Equals, == and the hash rest on
 * IdSensor alone.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Management.CpyDataManager
{
    /// <summary>
    /// The debugger shows ConfigurationIndex and Name, not the IdSensor that equality uses.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ConfigurationIndex {ConfigurationIndex} - Name #{Name}")]
    public class SensorObject
    {
        public SensorObject()
        {
            // Text fields start empty rather than null.
            Name = string.Empty;
            SinAddress = string.Empty;
            PartNumber = string.Empty;
        }

        #region properties

        public int IdSensor { get; set; }

        public int IdSxWeb { get; set; }

        public int IdNetwork { get; set; }

        public string Name { get; set; }

        public int LineNumber { get; set; }

        public int LaneNumber { get; set; }

        public int PositionNumber { get; set; }

        public string SinAddress { get; set; }

        public string PartNumber { get; set; }

        public int ConfigurationIndex { get; set; }

        #endregion


        #region NON-VIRTUAL methods

        protected bool Equals(SensorObject other) => IdSensor == other.IdSensor;
        /// <summary>
        /// Changing IdSensor after the object is added to a hash set or used as a dictionary key
        /// makes it unfindable there. Two sensors with the same id compare equal even when their
        /// other fields differ.
        /// </summary>
        public override int GetHashCode() => IdSensor.GetHashCode();

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var o = obj as SensorObject;

            if (o == null) return false;
            return (IdSensor == o.IdSensor);
        }

        public static bool operator ==(SensorObject a, SensorObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            if ((object)a == null || (object)b == null) return false;

            return (a.IdSensor == b.IdSensor);
        }

        public static bool operator !=(SensorObject obj1, SensorObject obj2)
        {
            return !(obj1 == obj2);
        }


        #endregion
    }
}
