/*
 * Names the CP3 document tags in an enum that is internal by default; its members number from 0 in
 * declaration order.
 */
namespace FENTATIA.Model.Serializations.Cp3
{
    /// <summary>
    /// Tags for CP3 document
    /// </summary>
    enum Cp3Tags
    {
        module,
        modules,
            unique_id,
            subnet,
            bay_id,
            part_number,
            inputs,
            outputs,
            cp3,
            short_address,
            managed_display,
    }
}
