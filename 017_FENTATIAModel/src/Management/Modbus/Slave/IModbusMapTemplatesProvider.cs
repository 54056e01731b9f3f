using System;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave
{
	/// <summary>
	/// Collects all the templates needed to
	/// build the <see cref="IModbusSlaveMap"/>
	/// </summary>
	public interface IModbusMapTemplatesProvider
	{
		/// <summary>
		/// Timestamp of the last updating process
		/// </summary>
		DateTime LastBuild { get; }

		/// <summary>
		/// Builds all the items of the map
		/// </summary>
		/// <param name="mapTemplates">
		/// List of the items to be added in the map
		/// </param>
		/// <returns>
		/// <see cref="IModbusSlaveMap"/>
		/// </returns>
		IEnumerable<ModbusMap> BuildMappableItems(HashSet<ModbusMap> mapTemplates);
	}
}
