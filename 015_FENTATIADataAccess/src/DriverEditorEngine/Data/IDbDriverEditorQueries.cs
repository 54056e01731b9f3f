/*
 * Contract for the driver editor's query layer: language selection, transactions, and reading and
 * writing drivers with their configurations, groups, variables and frames, most of them looked up
 * by driver hash.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
	public interface IDbDriverEditorQueries
	{
		void DbLanguageSet(VmucDriverLanguageType vmucDriverLanguageId = VmucDriverLanguageType.ENGLISH);

		VmucDriverLanguageType DbLanguageGet();

		/// <summary>
		/// Returns the connection that carries the transaction; pass that same object to
		/// CommitTransaction or RollbackTransaction.
		/// </summary>
		IDbConnection BeginTransaction();

		void CommitTransaction(IDbConnection conn);

		void RollbackTransaction(IDbConnection conn);

		IEnumerable<DriverItem> DriverListGet();

		IEnumerable<DriverItem> DriverListEditingGet();

		bool DriverStatusSet(string driverHash, StatusCodeEnum driverStatus);

		/// <summary>
		/// Besides the check result, reports the stored version through currentVersion.
		/// </summary>
		DbDriverEditorQueries.DriverVersionCheckEnum DriverVerifyVersion(DriverItem drv, out string currentVersion);

		bool DriverDelete(string driverHash);

		/// <summary>
		/// Overload keyed by the numeric driver id instead of the hash.
		/// </summary>
		bool DriverDelete(long driverId);

		bool DriverInsert(DriverItem Drv);

		DriverItem DriverGeneralDataGet(string driverHash);

		bool DriverGeneralDataSet(DriverItem Driver);

		string DriverGetName(string driverHash);

		IEnumerable<DriverConfiguration> ConfigurationListGet(string driverHash);

		/// <summary>
		/// The config and parent group ids default to 0 when omitted.
		/// </summary>
		IEnumerable<DriverGroup> GroupListGet(string driverHash, int iddrvconfig = 0, int iddrvparentgroup = 0);

		IEnumerable<DriverVar> VariableListGet(string driverHash, int iddrvgroup);

		IEnumerable<CalculationFrame> SuperFrameListGet(string driverHash, int iddrvconfig);

		IEnumerable<CalculationFrame> FrameListGet(string driverHash, int iddrvgroup);

	}
}
