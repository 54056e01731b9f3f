/*
 * BACnet gateway contract: reset, save to and load from the database, and look up provider and
 * object data by string key. It also creates providers, compiles, registers providers and fetches
 * them by int id, and builds and returns a JSON file.
 */
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.GatewayBacnet;

namespace FENTATIA.Model.GatewayBacnet
{
    interface IGatewayBacnet
    {
        void Reset();
        void SaveDataAccessToDb();
        void LoadRepositoryFromDb();

        BacnetDataProvider GetBacnetProviderData(string key);
        BacnetDataObject GetBacnetObjectData(string key);

        void CreateProviders();
        void Compile();

        void AddBacnetProvider(BacnetInfoProvider bacnetInfoProvider);
        BacnetInfoProvider GetBacnetProvider(int id);

        void CreateFileJson();
        string GetFileJson();
    }
}
