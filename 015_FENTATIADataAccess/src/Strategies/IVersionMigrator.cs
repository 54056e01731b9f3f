namespace FENTATIA.DataAccess.Strategies
{
	/// <summary>
	/// Generic interface for database migration
	/// </summary>
	internal interface IVersionMigrator
    {
        /// <summary>
        /// Setup the Database.
        /// </summary>
        /// <param name="dbPath">The Db path.</param>
        void Setup(string dbPath);

        /// <summary>
        /// Executes the SQL script.
        /// </summary>
        void Execute();
    }
}
