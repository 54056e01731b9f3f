/*
 * Sets up a Modbus TCP converter module. On initialisation it creates a ModbusComSettings global
 * property. When that property has a negative ParameterId, it fills in default communication
 * values and the choices offered for baud rate, data length, parity and stop bits. It then sets
 * the icon and creates one status signal.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;

namespace FENTATIA.Model.Core.Modules.Dct
{
    internal class DctConverterTcp : Module
    {
        public static DctConverterTcp GetInstance(int? id, bool? temp)
        {
            var mod = new DctConverterTcp(id, temp);
            return mod;
        }

        public DctConverterTcp(int? id, bool? temp) : base(id, temp, "")
        {
            
        }
        protected override void OnInitModule()
        {
            PartNumber = "DCTCONVERTERTCP";
            Family = ElementFamilies.Module__Modbus_TcpIp;
            NetFamily = NetworkFamilies.ModbusTCP;
        }

        protected override void OnInitProperties()
        {
            this.CreateModuleProperties(ObjectTypes.ObjEnum.DctConverterTcp, "StatusDctDevice", "ModbusComSettings", PartNumber);
            
            var opt = this.GetGlobalProperty() as ModbusComSettings;
            // Defaults are written only when ParameterId is below zero, so settings with a
            // non-negative ParameterId keep their values; a property of another type is left
            // untouched.
            if(opt != null && opt.ParameterId.Value < 0)
            {
                opt.Type.Value = ModbusComSettings.ModbusComTypeEnum.Tcp;
                opt.AddressMin.Value = 1;
                // Addresses range from 1 to 247, and serial values default to 9600 baud, 8 data
                // bits, no parity and 1 stop bit.
                opt.AddressMax.Value = 247;
                opt.StopBit.Value = "1";
                opt.Baud.Value = "9600";
                opt.DataLenght.Value = "8";
                opt.Parity.Value = ConnectionEnum.ParityEnum.N.ToString();

                var baudList = new List<string>();
                baudList.Add("4800");
                baudList.Add("9600");
                var dataLngList = new List<string>();
                dataLngList.Add("7");
                dataLngList.Add("8");
                var parityList = new List<string>();
                parityList.Add(ConnectionEnum.ParityEnum.E.ToString());
                parityList.Add(ConnectionEnum.ParityEnum.N.ToString());
                parityList.Add(ConnectionEnum.ParityEnum.O.ToString());
                var stopBitlist = new List<string>();
                stopBitlist.Add("1");
                stopBitlist.Add("1.5");
                stopBitlist.Add("2");
                // Each available list is paired with a default that matches the value set just
                // above.
                opt.SetAvailableBaud(baudList, "9600");
                opt.SetAvailableDataLength(dataLngList, "8");
                opt.SetAvailableParity(parityList, "N");
                opt.SetAvailableStopBit(stopBitlist, "1");
            }
            // The icon is set whether or not defaults were applied.
            this.IconPath = ObjectTypeManager.Instance.GetIconPathFromObjectEnum((int)ObjectTypes.ObjEnum.DctConverterTcp);
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            this.CreateModuleSignal(temp, ObjectTypes.ObjEnum.DctConverterTcpStatus, null, null);
        }
    }
}
