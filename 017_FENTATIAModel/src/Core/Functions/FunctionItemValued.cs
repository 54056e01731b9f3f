using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// A function item holding settings (options) of the function rather than linked signals.
    /// </summary>
    [Serializable]
    public abstract class FunctionItemValued : FunctionItem
    {
        protected FunctionItemValued(Interfaces.IFunction function, int ordinalCounter, string name)
            : base(function, ordinalCounter, name)
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
