/*
 * Describes one BACnet object. The identifier, name, type, description and unit are strings, and
 * the default value is a nullable double. A list tagged multistate_object is filled one FCValue at
 * a time through AddFCValueList.
 */
using System.Collections.Generic;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCBacnetData : FCSerializableBase
    {
        /// <summary>
        /// Creating the list here lets AddFCValueList append straight away. If the public setter
        /// later assigns null, that call throws NullReferenceException.
        /// </summary>
        public FCBacnetData()
        {
            ValueList = new List<FCSerializableBase>();
        }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_identifier)]
        public string BacnetObjectIdentifier { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_name)]
        public string BacnetObjectName { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_type)]
        public string BacnetObjectType { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_default_value)]
        public double? BacnetObjectDefaultValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_description)]
        public string BacnetObjectDescription { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_device_type)]
        public string BacnetObjectDeviceType { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_action_type)]
        public string BacnetObjectActionType { get; set; }

        /// <summary>
        /// The max and min ranges are stored as strings, while the default value is a nullable
        /// double.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.bacnet_object_max_range)]
        public string BacnetObjectMaxRange { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_min_range)]
        public string BacnetObjectMinRange { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_measure_unit)]
        public string BacnetObjectMeasure_unit { get; set; }

        /// <summary>
        /// The list is declared with the base type, so the setter can hold any FCSerializableBase,
        /// while AddFCValueList accepts only FCValue.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.multistate_object)]
        public List<FCSerializableBase> ValueList { get; set; }

        public void AddFCValueList(FCValue fcValue)
        {
            ValueList.Add(fcValue);
        }
    }
}
