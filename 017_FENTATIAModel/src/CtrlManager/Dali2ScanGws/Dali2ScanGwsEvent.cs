/*
 * Event under the static Name that carries a scan result: an Error string and a GatewayItem list,
 * both set by the constructor and both still settable afterwards.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.Tasks.Dali2ScanGws;

namespace FENTATIA.Model.CtrlManager.Dali2ScanGws
{
	public class Dali2ScanGwsEvent : FENTATIA.Events.BaseEventModel
	{
		// EventMessage name
		public static string Name = "FENTATIA.Model.CtrlManager.Dali2ScanGws.Dali2ScanGwsEvent";
		public Dali2ScanGwsEvent(string error, List<GatewayItem> list) : base(Name)
		{
			Error = error;
			Gws = list;
		}
		public string Error { get; set; }
		public List<GatewayItem> Gws { get; set; }
	}
}
