/*
 * Callback type taking a key and a value of caller-chosen types.
 */
namespace FENTATIA.CmdLineOptions
{
    public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);
}
