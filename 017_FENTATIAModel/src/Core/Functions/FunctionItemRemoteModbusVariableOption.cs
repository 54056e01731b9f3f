using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The property of a remote Modbus variable: the Modbus TCP/IP connection it is read through.
    /// </summary>
    [Serializable]
    public class FunctionItemRemoteModbusVariableOption : FunctionItemValued
    {
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemRemoteModbusVariableOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            SelectedConnectedId = new OptionSingleValued<int>(fun, OptionFamilies.SingleValuedInt);
        }

        /// <summary>
        /// Uid of the chosen connection.
        /// </summary>
        public OptionSingleValued<int> SelectedConnectedId { get; private set; }

        public override void Reset()
        {
            base.Reset();
            SelectedConnectedId.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
