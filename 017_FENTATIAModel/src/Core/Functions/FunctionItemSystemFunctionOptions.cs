using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Options of the system function: the system time and the system date.
    /// </summary>
    [Serializable]
    public class FunctionItemSystemFunctionOptions : FunctionItemValued
    {
        public FunctionItemSystemFunctionOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            SystemTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            SystemDate = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        public OptionRangeValued<int> SystemTime { get; private set; }

        public OptionRangeValued<int> SystemDate { get; private set; }

        public override void Reset()
        {
            base.Reset();
            SystemTime.Reset();
            SystemDate.Reset();
        }

        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
