/*
 * Holds one row of function-usage report data: a function's name, type, location and item, plus
 * the name and type of a signal, all as plain settable strings.
 */
using DevExpress.XtraReports.UI;
using FENTATIA.Localization;

namespace FENTATIA.UI.Reports
{
	public class FunctionUsage
	{
		/// <summary>
		/// Arguments come in name, type, location, item order, which differs from the order of the
		/// properties below.
		/// </summary>
		public FunctionUsage(string functionName, string functionType, string functionLocation, string functionItem, string signalName, string signalType)
		{
			FunctionLocation = functionLocation;
			FunctionName = functionName;
			FunctionType = functionType;
			FunctionItem = functionItem;
			SignalName = signalName;
			SignalType = signalType;
		}

		public string FunctionLocation { get; set; }
		public string FunctionName { get; set; }
		public string FunctionType { get; set; }
		public string FunctionItem { get; set; }
		public string SignalName { get; set; }
		public string SignalType { get; set; }

	}
}
