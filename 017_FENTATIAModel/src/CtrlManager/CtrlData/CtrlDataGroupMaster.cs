/*
 * Holds the controller's latest connection info and shows its running tasks in a status bar item.
 * UpdateGet copies a live connection-info message and formats its three Unix-second times as local
 * strings. It also publishes a file-monitor reset when the activate flag newly appears outside a
 * download. UpdateTask builds its text from the stored TaskFlags plus activation text taken from
 * the manager's shared data, and OnCheckTimeout measures staleness from the last message.
 */
using System;
using FENTATIA.Events;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Ctrl;
using static FENTATIA.Localization.Keys.Logger;
using static FENTATIA.Model.CtrlManager.CtrlEnum;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupMaster : CtrlDataGroup
	{
		public CtrlTaskEnum TaskFlags { get; set; } = 0;

		public string Fw { get; set; } = string.Empty;

		public string TimeUtcSdsOn { get; set; }

		public string TimeUtcSdsOff { get; set; }

		public string TimeUtcConfigOn { get; set; }

		public int ErrBus { get; set; } = 0;

		public string Volt24 { get; set; }

		public string Volt5 { get; set; }

		public string Volt3 { get; set; }

		public string VoltRs485A { get; set; }

		public string VoltRs485B { get; set; }

		public bool AuxPin8 { get; set; } = false;

		public bool AuxPin9 { get; set; } = false;

		public bool HsBusTermination { get; set; } = false;

		public int Temperature { get; set; } = 0;

		public void UpdateGet(FENTATIA.Remote.Live.MessageBodies.MsgBodyLiveConnectionInfo body)
		{
			if (body == null) { return; }
			// Saved before the overwrite below so the activate bit can be tested for a change from
			// clear to set.
			var TaskFlagsOld = TaskFlags;
			DataReceived = true;
			LastTimeStampGet = DateTime.Now;
			TaskFlags = (CtrlTaskEnum)body.TaskFlags;
			Fw = body.FwRev;
			TimeUtcSdsOn = GetFromUtc(body.TimeUtcSdsOn);
			TimeUtcSdsOff = GetFromUtc(body.TimeUtcSdsOff);
			TimeUtcConfigOn = GetFromUtc(body.TimeUtcConfigOn);
			ErrBus = body.ErrBus;
			Volt24 = body.Volt24;
			Volt5 = body.Volt5;
			Volt3 = body.Volt3;
			VoltRs485A = body.VoltRs485A;
			VoltRs485B = body.VoltRs485B;
			AuxPin8 = body.AuxPin8;
			AuxPin9 = body.AuxPin9;
			HsBusTermination = body.HsBusTermination;
			Temperature = body.Temperature;
			Logger.AddDebug($"LiveConnectionInfo  TaskFlags={TaskFlags}", "Ctrl");
			// Publishes on the rising edge only: old flags Live and new flags Live|Activate
			// publish once, a following message with the same flags does not, and nothing is
			// published while the tool task includes Download.
			if (TaskFlags.HasFlag(CtrlTaskEnum.Activate) && !TaskFlagsOld.HasFlag(CtrlTaskEnum.Activate) && !CtrlManager.ToolTask.HasFlag(ToolTaskEnum.Download))
			{
				EventSrv.Publish(new FENTATIA.Model.WorkSpace.Events.FileMonitorResetEvent());
			}
		}

		protected override bool OnCheckTimeout(int sec)
		{
			// True once at least sec seconds have passed since UpdateGet stamped LastTimeStampGet;
			// an elapsed time of exactly sec seconds already counts.
			if (DateTime.Now - LastTimeStampGet >= TimeSpan.FromSeconds(sec))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resolved on every access, so UpdateTask asks the singleton for GetCtrlData() anew at
		/// each check.
		/// </summary>
		private ICtrlManager CtrlManager
		{
			get { return FENTATIA.Model.CtrlManager.CtrlManager.Instance; }
		}

		public void UpdateTask(ItemStatusBar bar)
		{
			if (bar == null) { return; }

			bar.Tooltip = "Controller Task";
			bar.IconPath = "StatusBar/Status/Submaster.svg";
			var taskString = string.Empty;

			if (TaskFlags.HasFlag(CtrlTaskEnum.Live))
			{
				taskString = "Live";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.Activate))
			{
				taskString += "Activation:";
				if (CtrlManager.GetCtrlData().Download != null &&
					!string.IsNullOrEmpty(CtrlManager.GetCtrlData().Download.ActivationTxt))
				{
					taskString += " " + CtrlManager.GetCtrlData().Download.ActivationTxt;
				}
			}
			// Each later task adds a comma only after existing text: DiscoveryHsBus plus TestMail
			// gives "HSBUS Discovering, Test Mail".
			if (TaskFlags.HasFlag(CtrlTaskEnum.DiscoveryHsBus))
			{ 
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "HSBUS Discovering";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.Dali2ScanGws))
			{
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "Dali2 scan gws";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.Dali2Scan))
			{
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "Dali2 scan";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.Dali2Cmds))
			{
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "Dali2 cmds";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.TestMail))
			{
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "Test Mail";
			}
			if (TaskFlags.HasFlag(CtrlTaskEnum.TestModem))
			{
				if (!string.IsNullOrEmpty(taskString))
				{
					taskString += ", ";
				}
				taskString += "Test Modem";
			}
			bar.Text = taskString;
			// With no recognised flag set, the text is empty and the item is hidden.
			bar.IsVisble = !string.IsNullOrEmpty(taskString);
		}

		private string GetFromUtc(int utc)
		{
			// utc counts seconds after the Unix epoch: 86400 gives midnight UTC one day after the
			// epoch. That is then converted to the machine's local zone and printed as the
			// culture's short date plus a 24-hour time.
			var start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			var utcd = start.AddSeconds(utc);
			var local = utcd.ToLocalTime();
			var localString = local.ToShortDateString() + " " + local.ToString("HH:mm:ss");
			return localString;
		}
	}
}
