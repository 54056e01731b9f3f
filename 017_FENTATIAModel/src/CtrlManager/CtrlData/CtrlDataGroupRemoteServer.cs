/*
 * Tracks replies about the remote server used for disaster recovery: a connection test, pre-shared
 * key generation, and reading or saving the FTP server password. Each Update method copies its
 * reply and raises a Received flag or request state that callers can poll. ResetKey and
 * ResetPassword clear stored results before a new request. Timeout is a tick counter advanced by
 * OnCheckTimeout, not a clock.
 */
using System;
using FENTATIA.Remote.DisasterRecovery.MessageBodies;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupRemoteServer : CtrlDataGroup
	{
		public bool Result { get; set; }
		public string Error { get; set; }

		/// <summary>
		/// -1 means no counter is running; UpdateTest puts it back to -1.
		/// </summary>
		public int Timeout { get; set; } = -1;
		public string FileName { get; set; } = string.Empty;
		public string PublicKey { get; set; } = string.Empty;

		public string Password { get; set; } = string.Empty;

		public void UpdateTest(MsgBodyDisasterRecoveryServerTest body)
		{
			if (body == null) { return; }
			DataReceived = true;
			LastTimeStampGet = DateTime.Now;
			Result = body.Result;
			Error = body.Error;
			Timeout = -1;
			Logger.AddInfo($"ServerTest {Result} {Error} ", "Ctrl");
		}

		public bool ReceivedPassword { get; set; }
		public bool ReceivedKey { get; set; }

		public bool ResultGet { get; set; }

		public MsgBodyDisasterRecoveryFtpServerPasswordGet.ResmoteServerType RemoteServer { get; set; }
		public string IpAddress { get; set; }
		public int IpPort { get; set; }
		public string Dir { get; set; }
		public string User { get; set; }

		/// <summary>
		/// Clearing ReceivedKey lets a caller tell a fresh key reply apart from an earlier one.
		/// </summary>
		public void ResetKey()
		{
			ReceivedKey = false;
			ResultGet = false;
			FileName = string.Empty;
			PublicKey = string.Empty;
		}

		public void ResetPassword()
		{
			Password = string.Empty;
		}

		public void UpdateGetKey(MsgBodyDisasterRecoveryGeneratePreSharedKey body)
		{
			if (body == null) { return; }
			ReceivedKey = true;
			LastTimeStampGet = DateTime.Now;
			ResultGet = body.Result;
			FileName = body.FileName;
			PublicKey = body.PublicKey;
			Logger.AddInfo($"ServerGetKey {Result} {FileName} ", "Ctrl");
		}

		public void UpdateGetPassword(MsgBodyDisasterRecoveryFtpServerPasswordGet body)
		{
			if (body == null) { return; }
			ReceivedPassword = true;
			RemoteServer = body.RemoteServer;
			IpAddress = body.Ip;
			IpPort = body.Port;
			Dir = body.Dir;
			User = body.User;
			LastTimeStampGet = DateTime.Now;
			// The get reply advances StateGet, while the save reply below advances StateSet; both
			// write ResultGet and raise ReceivedPassword.
			if (StateGet == CtrlRquestEnum.Waiting)
			{
				StateGet = CtrlRquestEnum.Received;
			}
			ResultGet = body.Result;
			Password = body.Password;
			Logger.AddInfo($"ServerGetPassword {Result} ", "Ctrl");

		}
		public void UpdateSavePassword(MsgBodyDisasterRecoveryFtpServerPasswordSave body)
		{
			if (body == null) { return; }
			ReceivedPassword = true;
			LastTimeStampGet = DateTime.Now;
			if (StateSet == CtrlRquestEnum.Waiting)
			{
				StateSet = CtrlRquestEnum.Received;
			}
			ResultGet = body.Result;
			Logger.AddInfo($"ServerSavePassword {Result} ", "Ctrl");
		}
		protected override bool OnCheckTimeout(int sec)
		{
			// A non-negative counter grows by one per check and reports false, so 3 becomes 4;
			// only a negative value reports true.
			if (Timeout > -1)
			{
				Timeout++;
			}

			return Timeout < 0;
		}
	}
}
