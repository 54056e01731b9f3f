/*
 * Abstract base for the net modules: adds presence, sub-master mode and owned-network fields to
 * Module, and its constructor passes an empty string as Module's third argument.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Net;

namespace FENTATIA.Model.Core.Modules.Net
{
	internal abstract class BaseNet : Module, INet, IModule, Signals.ISignalProvider, IElement, System.IDisposable
	{
		public bool IsPhisicallyPresent { get; set; }

		public SubMasterModes Mode { get; set; }

		public string OwnedNetwork { get; set; }

		protected BaseNet(int? restoredUid, bool? temp)
			: base(restoredUid, temp, "")
		{
		}
	}
}
