using System.Collections.Generic;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;

namespace FENTATIA.Model.ModbusDriverTest
{
    /// <summary>
    /// One request of a test run, with its frames, result and timing, and a detail row per
    /// variable in Info.
    /// </summary>
    public class ResponseRowMaster
    {
        public int TestNumber { get; set; }
        public string RequestString { get; set; }
        public string ResponseString { get; set; }
        public RequestStatusIconEnum RequestStatus { get; set; }
        public ModbusError ModbusError { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorFullMessage { get; set; }
        public long StartTimestamp { get; set; }
        public long FinishTimestamp { get; set; }
        public IList<ResponseRowDetail> Info { get; } = new List<ResponseRowDetail>();
    }
}
