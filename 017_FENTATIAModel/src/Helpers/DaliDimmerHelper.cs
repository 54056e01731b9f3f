/*
 * Reads and writes the ballast number kept in a signal's dimmer property, acting only when the
 * signal's provider is a PNSB2DALI230 module.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Core;

namespace FENTATIA.Model.Helpers
{
	public static class DaliDimmerHelper
	{
		public static void SetBallastNr(ISignal iSignal, int ballastNr)
		{
			PNSB2DALI230 module = iSignal.Provider as PNSB2DALI230;

			if (module == null)
			{
				return;
			}
			module.GetDimmerProperty(iSignal as ModuleSignal).BallastId = ballastNr;
		}

		public static int GetBallastNr(ISignal iSignal)
		{
			PNSB2DALI230 module = iSignal.Provider as PNSB2DALI230;

			if (module == null)
			{
				// -1 signals that the provider is not that module type.
				return -1;
			}
			return module.GetDimmerProperty(iSignal as ModuleSignal).BallastId;
		}
	}
}
