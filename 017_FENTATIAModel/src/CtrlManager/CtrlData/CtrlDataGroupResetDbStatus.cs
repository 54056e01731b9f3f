/*
 * Records whether the controller reports a database reset in progress, stamping the receive time
 * and moving a pending get request to Received.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.ResetDb.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupResetDbStatus: CtrlDataGroup
	{
		public bool Resetting { get; set; } = false;
		public void UpdateResetDbStatus(MsgBodyGetResetDbStatus body)
		{
			if (body == null) { return; }
			DataReceived = true;
			LastTimeStampGet = DateTime.Now;
			if (StateGet == CtrlRquestEnum.Waiting)
			{
				StateGet = CtrlRquestEnum.Received;
			}
			Resetting = body.Status;
			Logger.AddDebug($"Reset DB status {Resetting} ", "Ctrl");
		}
	}
}
