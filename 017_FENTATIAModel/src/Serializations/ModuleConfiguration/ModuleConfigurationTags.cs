/*
 * Lists the names that module configuration files use for their elements: module identity and
 * addressing, subnets and their kinds, EEPROM tables and write masks, firmware revisions,
 * diagnostics with error bits, and radio data. Values are implicit and follow declaration order,
 * from check_module_command at 0 to lora at 48, so adding new members only at the end keeps the
 * earlier values the same.
 */
using FENTATIA.DataAccess;
using FENTATIA.Localization;

namespace FENTATIA.Model.Serializations.ModuleConfiguration
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione
    /// </summary>
    public enum ModuleConfigurationTags : int
    {
        check_module_command,
        program_eeprom_cmd,
        config_modules_block,
        eeprom_table,
        write_mask,
        id,
        mac_address,
        module,
        module_configuration,
        module_type,
        reset_command,
        set_address_command,
        subnet,
        unique_id,
        module_address,
        subnet_number,
        module_family,
        module_subfamily,
        module_min_fw_revision,
        fw_revisions,
        eeprom_tables,
        eeprom_data,
        consumption,
        slot,
        subnet_slot,
        diagnostics,
        diagnostic_flag,
        ram_address,
        num_bytes,
        error_bits,
        error_bit,
        part_number,
        display_name,
        wireless_module,
        is_wireless_module,
        location_id,
        subnet_type,
        dupline_wireless,
        dupline_smart,
        dupline_simple,
        debug_name,
        radio_data,
        device_data,
        bit_num,
        name,
        /// <summary>
        /// Its value is 45, so it does not sit next to dupline_wireless, dupline_smart and
        /// dupline_simple, which are 37 to 39.
        /// </summary>
        dupline_smart3wires,
        protocol_id,
        port_id,
        lora
    }
}
