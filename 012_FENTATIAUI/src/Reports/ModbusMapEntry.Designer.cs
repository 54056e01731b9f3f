using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FENTATIA.Localization;

namespace FENTATIA.UI.Reports {
    public class ModbusMapEntry {
        public ModbusMapEntry(string objectType, string functionName, string registerType, string id, string address, string addressHex, string dataType, string multiplier, string systemName, string measureUnit, int providerId) {
            ObjectType = objectType;
            FunctionName = functionName;
            RegisterType = registerType;
            Id = id;
            Address = address;
            AddressHex = addressHex;
            DataType = dataType;
            Multiplier = multiplier;
            SystemName = systemName;
            MeasureUnit = measureUnit;
            ProviderId = providerId;
        }

        public string ObjectType { get; set; }
        public string FunctionName { get; set; }
        public string RegisterType { get; set; }
        public string Id { get; set; }
        public string Address { get; set; }
        public string AddressHex { get; set; }
        public string DataType { get; set; }
        public string Multiplier { get; set; }
        public string SystemName { get; set; }
        public string MeasureUnit { get; set; }
        public int ProviderId { get; set; }
    }
}
