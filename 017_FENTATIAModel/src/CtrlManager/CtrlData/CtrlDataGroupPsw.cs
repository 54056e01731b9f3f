using FENTATIA.Extensions;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Remote.CmtClient.MessageBodies;

namespace FENTATIA.Model.CtrlManager.CtrlData
{
	/// <summary>
	/// Password state of the controller and the outcome of the last password change.
	/// </summary>
	public class CtrlDataGroupPsw : CtrlDataGroup
	{
		/// <summary>
		/// Status of controller
		/// true = pwd on, false = pwd off
		/// </summary>
		public bool Secure { get; set; } = true;

		/// <summary>
		/// Status of controller
		/// true = default password
		/// </summary>
		public bool PswDef { get; set; } = true;

		/// <summary>
		/// UUID of contoller
		/// </summary>
		public string Uuid { get; set; } = string.Empty;

		public int PswLength { get; set; }

		public int PswMinLength { get; set; }

		public bool PswChangeEvent { get; set; }
		public bool PswEnterEvent { get; set; }

		public bool PswEntered { get; set; }

		public bool ChangedOk { get; set; }
		public bool WrongOldPwd { get; set; }
		/// <summary>
		/// Stores whether the change was executed and whether the old password was rejected;
		/// neither timestamps nor request state are touched.
		/// </summary>
		public void UpdateSet(MsgBodyToolChangeProtection body)
		{
			if (body == null) { return; }
			ChangedOk = body.Executed;
			WrongOldPwd = body.WrongPassword;
			Logger.AddInfo($"SetControllerPassword message received ", "Ctrl");
		}
		/// <summary>
		/// Only logs the reply; no field is updated.
		/// </summary>
		public void UpdateGet(MsgBodyToolChangeProtection body)
		{
			if (body == null) { return; }
			Logger.AddInfo($"GetControllerPassword message received ", "Ctrl");
		}
	}
}
