/*
 * Holds the first slave's module list with its light, group and subnet settings as tagged
 * properties. It has the same members as FCSlave2Modules and lacks the fastout and fastinput
 * values of FCMasterModules.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCSlave1Modules : FCSerializableBase
    {
        public FCSlave1Modules()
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
        /// Needs Modules to be non-null, which the constructor ensures unless the public setter
        /// replaces it.
        /// </summary>
        public void Add(FCModule mod)
        {
            this.Modules.Add(mod);
        }

    }
}
