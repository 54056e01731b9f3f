/*
 * Holds the Dmd value and the min/max and sample-count flags for a user item's history. Reset sets
 * Dmd to -1, while the parameterless constructor leaves it at 0 and both flags false.
 */
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Database.ExternalItems
{
	public class UserHistoryProperty : IResettable
	{
		public int Dmd { get; set; }
		public bool EnableMinMax { get; set; }
		public bool EnableNumOfSamples { get; set; }

		public UserHistoryProperty(int dmd, bool enableMinMax, bool enableNumOfSamples)
		{
			Dmd = dmd;
			EnableMinMax = enableMinMax;
			EnableNumOfSamples = enableNumOfSamples;
		}

		public UserHistoryProperty()
		{
		}

		public void Reset()
		{
			Dmd = -1;
			EnableMinMax = false;
			EnableNumOfSamples = false;
		}
	}
}
