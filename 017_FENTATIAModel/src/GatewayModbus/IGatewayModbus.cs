/*
 * Modbus gateway contract: reset, save to and load from the database, and look up provider and
 * object data by string key. It also creates providers, compiles, registers providers and fetches
 * them by int id, and builds and returns a JSON file.
 */
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.GatewayModbus;

namespace FENTATIA.Model.GatewayModbus
{
    internal interface IGatewayModbus
    {
        void Reset();
        void SaveDataAccessToDb();
        void LoadRepositoryFromDb();

        ModbusDataProvider GetModbusProviderData(string key);
        ModbusDataObject GetModbusObjectData(string key);

        void CreateProviders();
        void Compile();

        void AddModbusProvider(ModbusInfoProvider modbusInfoProvider);
        ModbusInfoProvider GetModbusProvider(int id);

        void CreateFileJson();
        string GetFileJson();
    }
}
