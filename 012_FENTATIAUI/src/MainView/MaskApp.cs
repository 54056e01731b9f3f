/*
 * Combinable bit flags; AppEB is AppE | AppB, which is 1 | 2 = 3.
 */
using System;

namespace FENTATIA.UI.MainView
{
	using FENTATIA.Model.Core;

	[Flags]
	public enum MaskApp
	{
		None = 0,
		AppE = 1,
		AppB = 2,
		AppEB = AppE | AppB,
	}
}
