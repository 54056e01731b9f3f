/*
 * Lists as enum members the names that the Modbus configuration files use for their elements:
 * serial port settings, instruments, slave and master interfaces, local objects, shared frames,
 * commands and connections. No member has an explicit value, so each value is its position from
 * zero: number is 0 and port_id is 69. Inserting or moving a member shifts the value of every
 * member after it, so code that keeps these as ints would read different tags.
 */
using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.ModbusConfiguration
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione
    /// </summary>
    internal enum MSConfigurationsTags : int
    {
        number,
        type,
        baudrate,
        num_data_bits,
        parity,
        num_stop_bits,
        serial_port,

        instrument_type,
        instrument_id,
        display_name,
        modbus_address,
        instruments,
        instrument,

        server_type,
        modbus,
        modbus_configuration,
        slave_interface,
        local_object_table,
        slave_interfaces,
        connection_type,

        slave_id,
        local_tcp_port,
        address,
        param_id,
        num_bytes,
        tcp_ip,
        serial,
        dct,
        system_name,
        local_object,
        length,
        num_words,
        master_interface,
        master_interfaces,
        rs_485,
        /// <summary>
        /// odd, even and none are ordinary members with no link to parity in the enum itself; by
        /// position their values are 35, 36 and 37.
        /// </summary>
        odd,
        even,
        none,
        module_id,
        modbus_response_word_order,
        high_first,
        low_first,
        part_number,
        location_id,
        shared_frames,
        shared_frame,
        frame_id,
        commands,
        command,
        index,
        data,
        format,
        connection_id,
        remote_ip_address,
        remote_ip_port,
        request_interval,
        remote_tcp_port,
        write_1_word,
        write_4_word,
        write_2_word,
        byte_remap,
        read_1_word,
        read_2_word,
        read_4_word,
        connection,
        max_num_connections,
        measure_unit,
        multiplier,
        protocol_id,
        port_id
    }
}
