/*
 * Contract for the driver editor database; Setup, Open and Close return the interface type, so
 * calls can be chained.
 */
namespace FENTATIA.DataAccess.DriverEditorEngine.Data
{
	public interface IDbDriverEditorAccess
	{
		DbConnection DbConnection { get; set; }

		IDbDriverEditorAccess Close();

		IDbConnection GetDbConnection();

		IDbDriverEditorAccess Open();

		IDbDriverEditorAccess Setup(string path);

		string GetDbFilePath();

		bool IsOpen { get; set; }
	}
}
