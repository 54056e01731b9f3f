using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public abstract class FunctionItemSignal : FunctionItem
    {
        protected FunctionItemSignal(IFunction function, int ordinalCounter, string name) : base(function, ordinalCounter, name) { }
    }
}
