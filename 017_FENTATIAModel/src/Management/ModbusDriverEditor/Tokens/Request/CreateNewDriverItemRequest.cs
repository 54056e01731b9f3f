/*
 * Request token for creating a driver item from a DriverPatternType, a name and a
 * SystemApplicationType; the constructor requires all three, stores them unchanged and the setters
 * stay public.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class CreateNewDriverItemRequest : TokenRequest
    {
        public DriverPatternType DriverPattern { get; set; }

        public string DriverName { get; set; }

        public SystemApplicationType ApplicationType { get; set; }

        public CreateNewDriverItemRequest(DriverPatternType driverPattern, string driverName, SystemApplicationType applicationType)
        {
            DriverPattern = driverPattern;
            DriverName = driverName;
            ApplicationType = applicationType;
        }
    }
}
