/*
 * Sorts empty strings ahead of non-empty ones and keeps no other ordering.
 */
using System.Collections.Generic;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
	public class ClonedVariableComparer : IComparer<string>
	{
		int IComparer<string>.Compare(string x, string y)
		{
			// A null string counts as non-empty.
			if (x == string.Empty && y != string.Empty)
			{
				return -1;
			}

			if (x != string.Empty && y == string.Empty)
			{
				return 1;
			}

			return 0;
		}
	}
}
