/*
 * Defines the three counter reset options, the first being Disabled.
 */
namespace FENTATIA.Common
{
    public class CounterResetOptions
    {
        public enum CounterResetOptionsEnum
        {
            Disabled,
            ResetCounterAny,
            ResetCounter0,
        }
    }
}
