/*
 * Loads BACnet objects into a supplied BacnetModel and saves them from one.
 */
using FENTATIA.ObjectModel.GatewayBacnet;

namespace FENTATIA.DataAccess.Models.DbBacnet
{
	public interface IDbBacnetRepository
	{
		void LoadBacnetObjects(BacnetModel objetToLoad);

		void SaveBacnetObjects(BacnetModel objetToSave);
	}
}
