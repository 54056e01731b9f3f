using FENTATIA.DataAccess;
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.ModbusConfiguration
{
    /// <summary>
    /// Lista dei tag XML validi per la gestione dei file di configurazione.
    /// </summary>
    public enum MSTags : int
  {
    /// <summary>
    /// Several names repeat those in ParameterTags, but each enum numbers its own members
    /// independently, so values are not interchangeable.
    /// </summary>
    parameters, params_list, rules_list, param, system_name, user_name, param_id, memory_paths, memory_path,
    rule, media_name, account_id, access_rights, min_value, max_value, measure_unit, modified_value, state,
    states_list, object_id, modified_activities, modified_activity,  action, activity_id, through_value, 
    begin_value, end_value, begin_date, end_date, start_time, duration, recursion_info,
        recursion_type, fixed_week_days, display_name
    }
}
