/*
 * Bit flags; the combined members join only U, H and A, and D (eight) is in none of them.
 */
using System;

namespace FENTATIA.UI.MainView
{
	[Flags]
	public enum MaskPla
	{
		None = 0,
		U = 1,
		H = 2,
		A = 4,
		D = 8,
		UH = U | H,
		UA = U | A,
		HA = H | A,
		UHA = U | H | A,
	}
}
