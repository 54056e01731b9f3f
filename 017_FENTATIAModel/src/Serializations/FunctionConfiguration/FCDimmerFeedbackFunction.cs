/*
 * Describes a dimmer feedback source by subnet, channel and bus interface, each carried as a
 * tagged property.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCDimmerFeedbackFunction : FCSerializableBase
    {

        /// <summary>
        /// Creates the bus interface up front, so BusInterface is non-null on any new instance
        /// until a caller replaces it.
        /// </summary>
        public FCDimmerFeedbackFunction() {
            this.BusInterface = new FCBusInterface();
        }

        [SerializationTag(FunctionConfigurationTags.subnet)]
        public int? Subnet { get; set; }

        [SerializationTag(FunctionConfigurationTags.channel)]
        public int? Channel { get; set; }

        [SerializationTag(FunctionConfigurationTags.bus_interface)]
        public FCBusInterface BusInterface { get; set; }

    }
}
