/*
 * Wraps one SQLite connection and a single command object that every statement reuses, so the
 * text, parameters and transaction one caller sets stay on it for the next caller. Connect must
 * run first. Without it, Open, Close, Commit and Rollback do nothing and the execute methods
 * return 0 or null, while CommandText and CommandParameters need the command to exist.
 * IsTransactionActive tracks one transaction at a time.
 */
using System.Data;
using System.Data.SQLite;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
    public class DbConnection : IDbConnection
    {
        private SQLiteConnection Conn { get; set; }
        private SQLiteCommand Command { get; set; }
        public bool IsTransactionActive { get; private set; } = false;

        public DbConnection()
        {
        }

        public void Connect(string connectionString)
        {
            Conn = new SQLiteConnection(connectionString);
            Command = Conn.CreateCommand();
        }

        public void Open()
        {
            Conn?.Open();
        }

        public void Close()
        {
            Conn?.Close();
        }

        /// <summary>
        /// Returns null when not connected or when a transaction is already active. Otherwise the
        /// new transaction is also set on the shared command, so later statements run inside it.
        /// </summary>
        public SQLiteTransaction BeginTransaction()
        {
            if (Conn is null || Command is null)
                return null;
            if (!IsTransactionActive)
            {
                IsTransactionActive = true;
                return Command.Transaction = Conn.BeginTransaction();
            }
            return null;
        }

        public void Commit()
        {
            if (IsTransactionActive)
            {
                IsTransactionActive = false;
                Command?.Transaction.Commit();
            }
        }

        public void Rollback()
        {
            if (IsTransactionActive)
            {
                IsTransactionActive = false;
                Command?.Transaction.Rollback();
            }
        }

        public int CommandExecuteNonQuery()
        {
            if (Command is not null)
                return Command.ExecuteNonQuery();
            return 0;
        }

        public IDataReader CommandExecuteReader()
        {
            return Command?.ExecuteReader();
        }

        public string CommandText
        {
            get { return Command.CommandText; }
            set { Command.CommandText = value; }
        }

        public SQLiteParameterCollection CommandParameters 
        { 
            get { return Command.Parameters; } 
        }
    }
}
