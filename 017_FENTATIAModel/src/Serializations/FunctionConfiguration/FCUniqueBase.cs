/*
 * Serves as the abstract base for configuration items identified by an integer id, which is given
 * to the constructor and exposed as UId to meet IUnique. Derived items inherit the descriptive and
 * grouping fields, each tagged for serialization. They also inherit a nested FCProperty slot for
 * their property block. GetTagObjectFamily turns a Signal's direction and current work mode into
 * an object family value. Derived classes can override it to choose families differently.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Common;
using System.Xml.Serialization;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    abstract class FCUniqueBase : FCSerializableBase, IUnique
    {
        /// <summary>
        /// The id is required at construction, so every instance starts with a UId; the setter
        /// still allows it to change later.
        /// </summary>
        public FCUniqueBase(int uniqueId) : base()
        {
            UId = uniqueId;
        }


        [SerializationTag(FunctionConfigurationTags.unique_id)]
        public int UId { get; set; }

        [SerializationTag(FunctionConfigurationTags.part_number)]
        public string PartNumber { get; set; }

        [SerializationTag(FunctionConfigurationTags.part_number_display)]
        public string PartNumberDisplay { get; set; }

        [SerializationTag(FunctionConfigurationTags.index)]
        public int? Index { get; set; }

        [SerializationTag(FunctionConfigurationTags.object_family)]
        public FunctionConfigurationTagsContent? ObjectFamily { get; set; }

        [SerializationTag(FunctionConfigurationTags.debug_name)]
        public string DebugName { get; set; }

        [SerializationTag(FunctionConfigurationTags.relationship)]
        public string Relationship { get; set; }

        [SerializationTag(FunctionConfigurationTags.sysname)]
        public string SystemName { get; set; }

        [SerializationTag(FunctionConfigurationTags.group_id)]
        public string GroupId { get; set; }

        /// <summary>
        /// Serialized under the group_invariant tag. GetAsXML in FunctionConfigurationExtensions
        /// writes that tag's content with its case kept, as it does for group_user_name, sysname
        /// and relationship.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.group_invariant)]
        public string Group { get; set; }

        [SerializationTag(FunctionConfigurationTags.group_user_name)]
        public string GroupUserName { get; set; }

        [SerializationTag(FunctionConfigurationTags.bacnet_object_identifier)]
        public uint? BacnetObjectIdentifier { get; set; }

        [SerializationTag(FunctionConfigurationTags.display_name)]
        public string DisplayName { get; set; }

        

        [SerializationTag(FunctionConfigurationTags.location_id)]
        public string LocationId { get; set; }

        /// <summary>
        /// Typed on the FCProperty base, so a derived block such as FCPropertyInputOutput can be
        /// stored here.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.properties)]
        public FCProperty FCProperties { get; set; }

        [SerializationTag(FunctionConfigurationTags.param_id)]
        public int? ParameterId { get; set; }

        protected virtual FunctionConfigurationTagsContent GetTagObjectFamily(Signal signal)
        {
            // Starts as core__undefined and is returned unchanged for any direction the switch
            // does not list.
            FunctionConfigurationTagsContent family = FunctionConfigurationTagsContent.core__undefined;
            switch (signal.Direction)
            {
                case SignalDirections.Input:
                case SignalDirections.Diagnostic:
                    // Matches a substring of the work mode's name text, so any mode whose name
                    // contains the In_Real_Analogue name counts as analog. Every other input or
                    // diagnostic mode falls to digital_input.
                    if (signal.CurrentWorkMode.ToString().Contains(SignalModalities.In_Real_Analogue.ToString()))
                    {
                        family = FunctionConfigurationTagsContent.analog_input;
                    }
                    else
                    {
                        family = FunctionConfigurationTagsContent.digital_input;
                    }
                    break;
                case SignalDirections.Output:
                    // Every output maps to digital_output, whatever its work mode.
                    family = FunctionConfigurationTagsContent.digital_output;
                    break;
            }

            return family;
        }
    }
}
