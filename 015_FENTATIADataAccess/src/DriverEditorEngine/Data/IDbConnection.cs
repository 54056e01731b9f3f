/*
 * Contract for a SQLite connection wrapper that holds one current command: callers set CommandText
 * and CommandParameters, then run CommandExecuteNonQuery or CommandExecuteReader, optionally
 * inside a transaction.
 */
using System.Data;
using System.Data.SQLite;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
	public interface IDbConnection
	{
		bool IsTransactionActive { get; }

		void Connect(string connectionString);

		void Open();

		void Close();

		SQLiteTransaction BeginTransaction();

		void Commit();

		void Rollback();

		int CommandExecuteNonQuery();

		IDataReader CommandExecuteReader();

		string CommandText { get; set; }

		SQLiteParameterCollection CommandParameters { get; }

	}
}
