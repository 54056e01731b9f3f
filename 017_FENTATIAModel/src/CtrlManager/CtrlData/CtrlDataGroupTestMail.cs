/*
 * Follows a test-mail task on the controller through progress and end tokens. UpdateProgress marks
 * it Running and refreshes TimeStampRunning. UpdateEnd marks it Endeed and logs an error for a
 * non-zero code, and Clear returns it to Idlle. IsNotRunning lets a poller wait for the end or
 * stop after 10 seconds without progress.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Ctrl;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;
using FENTATIA.Remote.Tasks.TestMail;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
    using Errors = FENTATIA.Localization.Keys.Logger.Errors;

	public class CtrlDataGroupTestMail : CtrlDataGroup
	{
		public CtrlDataGroupTestMail() 
		{
		}

		public CtrlDataEnum State { get; set; }
		public DateTime TimeStampRunning { get; set; }
		public DateTime TimeStampEnd { get; set; }
		public int Progress { get; set; }
		public int Total { get; set; }
		public int Error { get; set; }
		public string Message { get; set; }

		public void Clear()
		{
			State = CtrlDataEnum.Idlle;
			TimeStampRunning = DateTime.Now;
			TimeStampEnd = DateTime.Now;
			Progress = 0;
			Total = 0;
			Error = 0;
			Message = "";
		}

		public void UpdateProgress(ProgressToken body)
		{
			if (body == null) { return; }
			DataReceived = true;
			TimeStampRunning = DateTime.Now;
			State = CtrlDataEnum.Running;
			Progress = body.Progress;
			Total = body.Total;
			Error = body.Error;
			Message = body.Message;
			Logger.AddInfo($"TestMail.ProgressToken Message={Progress} Total={Total} Error={Error} Message={Message} ", "Ctrl");
		}

		public void UpdateEnd(EndToken body)
		{
			if (body == null) { return; }
			DataReceived = true;
			TimeStampEnd = DateTime.Now;
			State = CtrlDataEnum.Endeed;
			Logger.AddInfo("TestMail.EndToken message received Result=" + body.ErrorInfo, "Ctrl");
			if (body.ErrorCode != 0)
			{
				Logger.AddError(string.Format(Errors.lgrErrTestMailErr, body.ErrorCode.ToString(), body.ErrorInfo), "Ctrl");
			}
		}
		public bool IsNotRunning()
		{
			if (State == CtrlDataEnum.Idlle)
			{
				return true;
			}
			if (State == CtrlDataEnum.Endeed)
			{
				return true;
			}

			// The limit counts from the last progress token, not from the start. A token at t=0
			// and a call at t=11 sets EndeedTimeout and returns true, and later calls keep
			// returning true until a new token or Clear.
			if (DateTime.Now - TimeStampRunning > TimeSpan.FromSeconds(10))
			{
				State = CtrlDataEnum.EndeedTimeout;
				return true;
			}

			return false;
		}
	}
}
