/*
 * Lists the names that parameter configuration files use for their elements: parameters with
 * memory paths, access rules, states, scheduled activities with recurrence, and BACnet objects
 * with their signals. The first 35 members, parameters through display_name, repeat MSTags name
 * for name and in the same order, so both enums give those names the same values, 0 to 34. The
 * members after them run from editor_type at 35 to bacnet_data at 59. Inserting or moving a member
 * before display_name would break the match between the two enums.
 */
using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.Parameters
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione dei parametri
    /// </summary>
    public enum ParameterTags : int
    {
        parameters,
        params_list,
        rules_list,
        param,
        system_name,
        user_name,
        param_id,
        memory_paths,
        memory_path,

        rule,
        media_name,
        account_id,
        access_rights,
        min_value,
        max_value,
        measure_unit,
        modified_value,
        state,
        states_list,
        object_id,
        modified_activities,
        modified_activity,
        action,
        activity_id,
        through_value,
        begin_value,
        end_value,
        begin_date,
        end_date,
        start_time,
        duration,
        recursion_info,
        recursion_type,
        fixed_week_days,
        display_name,
        editor_type,
        force_begin_event,
        force_end_event,
        through_enable,
        activity_type,
        through_disable,
        bacnet_object_identifier,
        bacnet_object_name,
        bacnet_object_type,
        multistate_object,
        state_number,
        value,
        bacnet_object_description,
        bacnet_object_device_type,
        signals_list,
        signal,
        bacnet_object_action_type,
        bacnet_object_max_range,
        bacnet_object_min_range,
        bacnet_object_measure_unit,
        bacnet_object_default_value,
        recur_every_n_weeks,
        begin_disable,
        end_disable,
        bacnet_data
    }
}
