/*
 * Reports Modbus master and slave status flags for the system function. After base parsing,
 * "modbus_master_status" and "modbus_slave_status" are each parsed as integers and reduced to a
 * flag taken from their lowest bit.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_SystemFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_SystemFunction(LiveSignalData predefinedFunctionData) : base(predefinedFunctionData)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Null means no status has been parsed yet; false means a status arrived with bit 0 clear.
        /// </summary>
        public bool? AddState_OnModbusMasterStatus { get; internal set; } = null;

        public bool? AddState_OnModbusSlaveStatus { get; internal set; } = null;

        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("modbus_master_status"))
            {
                // Float style accepts "1.0" and "1e0" as 1, giving true, while "0" or "2" gives
                // false. "0.5" fails and keeps the old flag.
                if (int.TryParse(liveData.AdditionalStrings["modbus_master_status"], NumberStyles.Float, CultureInfo.InvariantCulture, out int modbusMasterStatus))
                {
                    AddState_OnModbusMasterStatus = (modbusMasterStatus & 1) == 1;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("modbus_slave_status"))
            {
                if (int.TryParse(liveData.AdditionalStrings["modbus_slave_status"], NumberStyles.Float, CultureInfo.InvariantCulture, out int modbusSlaveStatus))
                {
                    AddState_OnModbusSlaveStatus = (modbusSlaveStatus & 1) == 1;
                }
            }
        }

        #endregion Info Parsing
    }
}
