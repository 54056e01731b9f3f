using System;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// Carries the row of a request that has just completed.
    /// </summary>
    public class NewRowDataEventArgs : EventArgs
    {
        public ResponseRowMaster row { get; set; }
    }
}
