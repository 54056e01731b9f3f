/*
 * Holds the second slave's module list and its light, group and subnet settings as tagged
 * properties. It matches FCSlave1Modules member for member, so the two differ only in type.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCSlave2Modules : FCSerializableBase
    {
        public FCSlave2Modules()
        {
            this.Modules = new List<FCSerializableBase>();
        }

        [SerializationTagAttribute(FunctionConfigurationTags.modules)]
        public List<FCSerializableBase> Modules { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.light_sda)]
        public int? LightSda { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.group_add)]
        public int? GroupAdd { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.sub_net)]
        public int? Subnet { get; set; }

        /// <summary>
        /// Appends to the list the constructor created. Entries added here are always FCModule,
        /// though other FCSerializableBase types can reach the list through the setter.
        /// </summary>
        public void Add(FCModule mod)
        {
            this.Modules.Add(mod);
        }

    }
}
