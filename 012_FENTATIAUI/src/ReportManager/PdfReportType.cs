/*
 * PDF report kinds; None is explicitly zero, and the others run from one to seven.
 */
namespace FENTATIA.UI.ReportManager
{
	public enum PdfReportType
	{
		None = 0,
		Modules,
		BillOfMaterials,
		DataLogging,
		Modbus,
		Bacnet,
		FwRevision,
		WebApi
	}
}
