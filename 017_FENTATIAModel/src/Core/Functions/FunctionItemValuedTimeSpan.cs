/*
 * Wraps one integer range option, taken from the option factory, as the delay of a valued function
 * item; Reset restores the base state and then that option, and no errors are ever raised.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A delay of a function (in seconds), as the time-span pickers edit it.
    /// </summary>
    [Serializable]
    public class FunctionItemValuedTimeSpan : FunctionItemValued
    {
        public FunctionItemValuedTimeSpan(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // No bounds or unit are set here, so the option keeps whatever the factory gave it.
            DelayTimeSpan = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        public OptionRangeValued<int> DelayTimeSpan { get; private set; }

        public override void Reset()
        {
            base.Reset();
            DelayTimeSpan.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
