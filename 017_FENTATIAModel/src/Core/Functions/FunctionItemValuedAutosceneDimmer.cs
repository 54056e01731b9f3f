using System;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The scenes a dimmer takes by night and by day when its delay expires, as the timer-with-events
    /// picker shows them.
    /// </summary>
    [Serializable]
    public class FunctionItemValuedAutosceneDimmer : FunctionItemValued
    {
        public FunctionItemValuedAutosceneDimmer(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }
    }
}
