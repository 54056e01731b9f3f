using System;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Dimmer settings of a constant-light function (ramp time, load types, hardware protection,
    /// scene permissions, curves): the options of the DALI dimmer item.
    /// </summary>
    [Serializable]
    public class FunctionItemDimmerConstantLightOptions : FunctionItemDimmerDaliFxOptions
    {
        public FunctionItemDimmerConstantLightOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
        }
    }
}
