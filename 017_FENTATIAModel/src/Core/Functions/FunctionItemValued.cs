using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public abstract class FunctionItemValued : FunctionItem
    {
        protected FunctionItemValued(IFunction function, int ordinalCounter, string name) : base(function, ordinalCounter, name) { }
    }
}
