/*
 * Tracks a controller key operation and configuration file preparation as one state machine held
 * in State. UpdateKey and UpdateFilePrepare turn a reply into a done or error state only when
 * State shows the matching operation running. The IsNotRunning methods poll for completion and
 * turn a run that outlasts its timeout into a timeout state. The constructor calls Reset, so a new
 * instance starts Idle with fresh timestamps.
 */
using System;
using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	public class CtrlDataGroupSecureKey: CtrlDataGroup
	{
		public CtrlDataGroupSecureKey()
		{
			Reset();
		}

		public SecureKeyEnum State { get; set; }

		public DateTime TimeStampStartKeyCreate { get; set; }

		public DateTime TimeStampStartKeyDelete { get; set; }

		public DateTime TimeStampStartFilePrepare { get; set; }
		
		// Key create
		public bool ExecutedKeyCreate { get; set; }
		public bool ExecutedKeyDelete { get; set; }
		public bool ExecutedPrepare { get; set; }
		public int ErrorCode { get; set; }
		public string ErrorMessage { get; set; }

		/// <summary>
		/// Timestamps are set to now so a timeout check measures from the reset; ErrorCode and
		/// ErrorMessage keep their values.
		/// </summary>
		public void Reset()
		{
			State = SecureKeyEnum.Idle;
			ExecutedKeyCreate = false;
			ExecutedKeyDelete = false;
			ExecutedPrepare = false;
			TimeStampStartKeyCreate = DateTime.Now;
			TimeStampStartKeyDelete = DateTime.Now;
			TimeStampStartFilePrepare = DateTime.Now;
		}

		// Create or delete key
		public void UpdateKey(MsgBodyLiveConfigurationDownloadManageSftpKey body)
		{
			if (body == null) { return; }
			DataReceived = true;
			// A reply is matched to create or delete by the current State; in any other state only
			// DataReceived is set and the reply is logged.
			if (State == SecureKeyEnum.KeyCreating)
			{
				ExecutedKeyCreate = body.Executed;
				TimeStampStartKeyCreate = DateTime.Now;
				State = body.Executed ? SecureKeyEnum.KeyCreated : SecureKeyEnum.KeyCreatedErr;
			}
			else if (State == SecureKeyEnum.KeyDelating)
			{
				ExecutedKeyDelete = body.Executed;
				TimeStampStartKeyDelete = DateTime.Now;
				State = body.Executed ? SecureKeyEnum.KeyDelated : SecureKeyEnum.KeyDelatedErr;
			}

			Logger.AddInfo($"MsgBodyLiveConfigurationDownloadManageSftpKey Executed={body.Executed} ", "Download");
		}

		// File configuration create
		public void UpdateFilePrepare(FENTATIA.Remote.CmtClient.MessageBodies.MsgBodyToolPrepareConfigurationFile body)
		{
			
			if (body == null) { return; }
			DataReceived = true;
			// The result fields are stored whatever the state, but State changes only while it is
			// FilePreparing.
			TimeStampStartFilePrepare = DateTime.Now;
			ExecutedPrepare = body.Executed;
			ErrorCode = body.ErrCode;
			ErrorMessage = body.ErrMsg;
			if (State == SecureKeyEnum.FilePreparing)
			{

				if (body.Executed) 
				{
					State = SecureKeyEnum.FilePrepared;
				}
				else
				{
					State = SecureKeyEnum.FilePreparedErr;
				}
			}
			Logger.AddInfo($"MsgBodyToolPrepareConfigurationFile Executed={body.Executed} ", "Download");
		}

		/// <summary>
		/// True when creation has finished: created, failed, timed out, or still creating more than
		/// tout seconds after TimeStampStartKeyCreate, which then becomes KeyCreatedTimeout. False
		/// while inside the window and in every state unrelated to creation, including Idle. With
		/// tout 10, an elapsed 11 s gives a timeout, while the strict comparison keeps exactly 10 s
		/// running.
		/// </summary>
		public bool IsNotRunningKeyCreating(int tout = 10)
		{
			if (State == SecureKeyEnum.KeyCreating)
			{
				if (DateTime.Now - TimeStampStartKeyCreate > TimeSpan.FromSeconds(tout))
				{
					State = SecureKeyEnum.KeyCreatedTimeout;
					return true;
				}
				return false;
			}

			if (State == SecureKeyEnum.KeyCreated)
			{
				return true;
			}

			if (State == SecureKeyEnum.KeyCreatedErr)
			{
				return true;
			}

			if (State == SecureKeyEnum.KeyCreatedTimeout)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same rule as key creation, measured from TimeStampStartKeyDelete and ending in the
		/// delete states.
		/// </summary>
		public bool IsNotRunningKeyDelating(int tout = 10)
		{
			if (State == SecureKeyEnum.KeyDelating)
			{
				if (DateTime.Now - TimeStampStartKeyDelete > TimeSpan.FromSeconds(tout))
				{
					State = SecureKeyEnum.KeyDelatedTimeout;
					return true;
				}

				return false;
			}

			if (State == SecureKeyEnum.KeyDelated)
			{
				return true;
			}

			if (State == SecureKeyEnum.KeyDelatedErr)
			{
				return true;
			}

			if (State == SecureKeyEnum.KeyDelatedTimeout)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same rule for file preparation, measured from TimeStampStartFilePrepare.
		/// </summary>
		public bool IsNotRunningFilePreparing(int tout = 10)
		{
			if (State == SecureKeyEnum.FilePreparing)
			{
				if (DateTime.Now - TimeStampStartFilePrepare > TimeSpan.FromSeconds(tout))
				{
					State = SecureKeyEnum.FilePreparedTimeout;
					return true;
				}

				return false;
			}

			if (State == SecureKeyEnum.FilePrepared)
			{
				return true;
			}

			if (State == SecureKeyEnum.FilePreparedErr)
			{
				return true;
			}

			if (State == SecureKeyEnum.FilePreparedTimeout)
			{
				return true;
			}
			return false;
		}
	}
}
