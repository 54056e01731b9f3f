/*
 * Three states for an option's value: none, optional or required.
 */
namespace FENTATIA.CmdLineOptions
{
    public enum OptionValueType
    {
        None,
        Optional,
        Required
    }
}
