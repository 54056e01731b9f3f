/*
 * Holds two attributes for labelling fields, together with the enum of translation-table keys that
 * one of them refers to. Both attributes are limited to fields, and enum members are fields, so
 * they can be placed on enum values. Neither sets AllowMultiple, so each can appear at most once
 * on a field. Their values are fixed in the constructor and have private setters.
 */
using System;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Fixes the display text of an enum member (see ModelLabels).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextValueAttribute : Attribute
    {
        /// <summary>
        /// The value is stored as given; a null or empty text is not rejected here.
        /// </summary>
        public TextValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>
    /// Ties an enum member to an entry of the translation table (see ModelLabels).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextTableKeyAttribute : Attribute
    {
        /// <summary>
        /// The id is stored as given. An integer cast to IDs that matches no named member is
        /// accepted too.
        /// </summary>
        public TextTableKeyAttribute(TextTableKey.IDs id)
        {
            Id = id;
        }

        public TextTableKey.IDs Id { get; private set; }
    }

    /// <summary>
    /// The entries of the translation table that labels refer to.
    /// </summary>
    public static class TextTableKey
    {
        /// <summary>
        /// Without explicit values, the members are numbered from 0 in declaration order:
        /// Abort_by_user is 0 and Apply_changes is 1. Inserting a member in the middle therefore
        /// shifts the number of every member after it, which matters wherever these numbers are
        /// stored or compared.
        /// </summary>
        public enum IDs
        {
            Abort_by_user,
            Apply_changes,
            Automatic_merge_of_discovered_modules,
            Blue,
            Calculate_channels,
            Calculate_groups,
            Calculating_sb_2_data_for_Cpy24_file,
            Cyano,
            DCT_Service_unavailable,
            Default_output_status_use_threshold_value,
            Downloading_Cpy_configuration,
            Error_Driver_DCT_not_valid,
            Error_output,
            Found,
            Founds,
            Full_input_channels,
            Full_module_address,
            Full_output_channels,
            Green,
            In,
            Inizializing_structures,
            Max_current_exceeded,
            Mergin_the_selected_modules_data,
            Mergin_the_selected_networks_s_data,
            Module_ModbusGroups_options,
            Module_ModbusRtu_options,
            Module_ModbusTcpIp_options,
            Modules,
            Network_And_Module_Discovery,
            Networks,
            Networks_no_item,
            Occupied_input_channels,
            Occupied_module_address,
            Occupied_output_channels,
            Orange,
            Out,
            Pink,
            Purple,
            Red,
            Saving_configuration,
            Searching_Modules,
            Searching_Submasters,
            Short_Address,
            Stop,
            Synchronizing_the,
            Threshold_lux,
            User_matching_of_discovered_modules,
            Validate_configuration,
            Validation_error,
            Warning,
            White,
            Yellow,
            submasters,
            the_selected_networks
        }
    }
}
