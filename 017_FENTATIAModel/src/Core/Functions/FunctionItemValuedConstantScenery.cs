using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The lux value of one scene of a constant-light function, slave of the scene's signal item.
    /// </summary>
    [Serializable]
    public class FunctionItemValuedConstantScenery : FunctionItemValued
    {
        public FunctionItemValuedConstantScenery(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            Value = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        public OptionRangeValued<int> Value { get; private set; }

        public override void Reset()
        {
            base.Reset();
            Value.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
