/*
 * Names the tags of the access policies section as members of one enum; the deeper indentation of
 * some members is only visual, since C# gives every member the same standing.
 */
namespace FENTATIA.Model.Serializations.AccessPolicies
{
    /// <summary>
    /// Tags for access policies section
    /// </summary>
    public enum AccessPolicyTags
    {
        /// <summary>
        /// No values are assigned, so members number from 0 in declaration order, and inserting or
        /// reordering a member shifts every later value.
        /// </summary>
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
           user,
            account_rights,
            member_of,
             username,
             password_hash,
             name,
             surname,
             phone_number,
             email,
            access_policies,
             users_list,
            access_rule,
            access_rules,
            users,
              display_surname,
              display_name,
              object_id,
              password,
              other_info
    }
}
