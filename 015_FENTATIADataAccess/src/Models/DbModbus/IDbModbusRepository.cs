/*
 * Fills a supplied ModbusModel from storage and persists one back.
 */
using FENTATIA.ObjectModel.GatewayModbus;

namespace FENTATIA.DataAccess.Models.DbModbus
{
	public interface IDbModbusRepository
	{
		void LoadModbusObjects(ModbusModel objetToLoad);

		void SaveModbusObjects(ModbusModel objetToSave);
	}
}
