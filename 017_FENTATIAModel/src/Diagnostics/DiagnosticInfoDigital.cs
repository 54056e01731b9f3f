/*
 * Adds to the diagnostic base a numeric ErrorValue, given to the second constructor or set later,
 * that subclasses compare against.
 */
namespace FENTATIA.Model.Diagnostics
{
	public abstract class DiagnosticInfoDigital : DiagnosticInfo
	{
		public DiagnosticInfoDigital()
		{
		}

		public DiagnosticInfoDigital(double errorStatusValue) : this()
		{
			ErrorValue = errorStatusValue;
		}

		public double ErrorValue { get; set; }
	}
}
