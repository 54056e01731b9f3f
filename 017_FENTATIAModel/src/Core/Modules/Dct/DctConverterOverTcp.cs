/*
 * Describes a Modbus TCP converter module whose overrides set its identity, build its properties
 * and add one status signal. OnInitProperties passes PartNumber on, so it relies on OnInitModule
 * having set it first. Communication defaults go into the ModbusComSettings global property only
 * when its ParameterId is negative; settings with another id are left unchanged.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using System.Collections.Generic;

namespace FENTATIA.Model.Core.Modules.Dct
{
    internal class DctConverterOverTcp : Module
    {
        /// <summary>
        /// Factory that builds a new instance on every call; nothing is cached or shared between
        /// calls.
        /// </summary>
        public static DctConverterOverTcp GetInstance(int? id, bool? temp)
        {
            return new DctConverterOverTcp(id, temp);
        }

        /// <summary>
        /// Forwards id and temp unchanged and passes an empty string as the base constructor's
        /// third argument.
        /// </summary>
        public DctConverterOverTcp(int? id, bool? temp)
            : base(id, temp, string.Empty)
        {

        }

        #region Module initialization

        /// <summary>
        /// Init DCT converter over TCP
        /// </summary>
        protected override void OnInitModule()
        {
            PartNumber = "DCTCONVERTEROVERTCP";
            Family = ElementFamilies.Module__Modbus_TcpIp;
            NetFamily = NetworkFamilies.ModbusTCP;

        }

        /// <summary>
        /// Init DCT converter over TCP properties
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.DctConverterOverTcp, "StatusDctDevice", "ModbusComSettings", PartNumber);       
            // The as cast yields null when the global property is missing or of another type, and
            // the check below then skips every default.
            ModbusComSettings modbusComSettings = GetGlobalProperty() as ModbusComSettings;          
            if (modbusComSettings != null && modbusComSettings.ParameterId.Value < 0)
            {

                modbusComSettings.Type.Value = ModbusComSettings.ModbusComTypeEnum.Tcp;
                // 1 to 247 is the Modbus unicast slave address range.
                modbusComSettings.AddressMin.Value = 1;
                modbusComSettings.AddressMax.Value = 247;
                modbusComSettings.StopBit.Value = "1";
                modbusComSettings.Baud.Value = "9600";
                modbusComSettings.DataLenght.Value = "8";
                modbusComSettings.Parity.Value = ConnectionEnum.ParityEnum.N.ToString();

                var baudRate = new List<string>();
                baudRate.Add("4800");
                baudRate.Add("9600");

                var dataLenght = new List<string>();
                dataLenght.Add("7");
                dataLenght.Add("8");

                IList<string> listParity = new List<string>();
                listParity.Add(ConnectionEnum.ParityEnum.E.ToString());
                listParity.Add(ConnectionEnum.ParityEnum.N.ToString());
                listParity.Add(ConnectionEnum.ParityEnum.O.ToString());

                var stopBits = new List<string>();
                stopBits.Add("1");
                stopBits.Add("1.5");
                stopBits.Add("2");

                // Each preselected value is also the Value assigned above and is in its list, e.g.
                // "9600" in {"4800", "9600"}; ParityEnum.N.ToString() yields "N", matching the
                // parity literal.
                modbusComSettings.SetAvailableBaud(baudRate, "9600");
                modbusComSettings.SetAvailableDataLength(dataLenght, "8");
                modbusComSettings.SetAvailableParity(listParity, "N");
                modbusComSettings.SetAvailableStopBit(stopBits, "1");
            }
            // Sits outside the if, so the icon is set whether or not the defaults were applied.
            IconPath = ObjectTypeManager.Instance.GetIconPathFromObjectEnum((int)ObjectTypes.ObjEnum.DctConverterOverTcp);
        }

        /// <summary>
        /// Init DCT converter over TCP groups and signals
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.DctConverterOverTcpStatus);
        }

        #endregion
    }
}
