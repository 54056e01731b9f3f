using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Adds no settings beyond the base item. Reset and updates behave as in FunctionItemValued.
    /// </summary>
    [Serializable]
    public class FunctionItemRollerblindLuxmeterOptions : FunctionItemValued
    {
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRollerblindLuxmeterOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
        }

        public override void UpdateErrors()
        {
        }
    }
}
