/*
 * Groups the master's module list with its light, group and subnet settings, five fastout values
 * and one fastinput value, all as tagged properties on an FCSerializableBase subclass. Modules are
 * appended through Add.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCMasterModules : FCSerializableBase
    {
        /// <summary>
        /// Creating the list here lets Add run on a new object without a null check.
        /// </summary>
        public FCMasterModules()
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

        [SerializationTagAttribute(FunctionConfigurationTags.fastout0)]
        public int? Fastout0 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.fastout1)]
        public int? Fastout1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.fastout2)]
        public int? Fastout2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.fastout3)]
        public int? Fastout3 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.fastout4)]
        public int? Fastout4 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.fastinput)]
        public int? Fastinput { get; set; }

        /// <summary>
        /// Takes only FCModule, but the list and its public setter accept any FCSerializableBase.
        /// If Modules has been set to null, this call throws NullReferenceException.
        /// </summary>
        public void Add(FCModule mod)
        {
            this.Modules.Add(mod);
        }

    }
}
