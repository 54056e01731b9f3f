/*
 * Builds an outgoing protection command. The setup methods store an action plus MD5-hashed
 * passwords and flags. Serialization writes the action code and then, for every action except
 * DisableChanges, a string table holding only the attributes that action needs.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.Helpers;
using FENTATIA.IO.Helpers;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Protection
{
	[Serializable]
	public class Protection_ExecuteAction : BaseCommand.BaseCommand
	{
		# region [ Properties ]
		public ProtectionActions ProtectionAction { get; private set; }
		public string Password { get; private set; }
		public string NewPassword { get; private set; }
		public uint NewProtectionFlags { get; private set; }
		# endregion

		/// <summary>
		/// Each setup method overwrites only the fields it sets, so calling two of them on one
		/// instance keeps values left by the first. LockUnlockControllerOnFwUpdate hashes with
		/// GetMd5HashOnlyForOldFw; the others use GetMd5Hash.
		/// </summary>
		public void SetNormalPassword( string password, uint protectionFlags, ProtectionActions protectionActions )
		{
			this.Password = Md5CalculationHelper.GetMd5Hash( password );
			this.NewProtectionFlags = protectionFlags;
			this.ProtectionAction = protectionActions;
		}

		public void LockUnlockController(string password, ProtectionActions protectionActions)
		{
			this.Password = Md5CalculationHelper.GetMd5Hash(password);
			this.ProtectionAction = protectionActions;
		}

		public void LockUnlockControllerOnFwUpdate(string password, ProtectionActions protectionActions)
		{
			this.Password = Md5CalculationHelper.GetMd5HashOnlyForOldFw(password);
			this.ProtectionAction = protectionActions;
		}

		/// <summary>
		/// No password is set here because serialization for DisableChanges stops after the action
		/// code.
		/// </summary>
		public void LockController()
		{
			this.ProtectionAction = ProtectionActions.DisableChanges;
		}

		public void ChangeNormalPassword( string newPassword, string oldPassword, uint protectionFlags, ProtectionActions protectionActions )
		{
			this.Password = Md5CalculationHelper.GetMd5Hash( oldPassword );
			this.NewPassword = Md5CalculationHelper.GetMd5Hash( newPassword );
			this.NewProtectionFlags = protectionFlags;
			this.ProtectionAction = protectionActions;
		}

		public void RemoveNormalPassword( string password, uint protectionFlags, ProtectionActions protectionActions )
		{
			this.Password = Md5CalculationHelper.GetMd5Hash( password );
			this.NewProtectionFlags = protectionFlags;
			this.ProtectionAction = protectionActions;
		}

		public Protection_ExecuteAction(): this(ProtectionActions.NoAction)
		{
		}

		public Protection_ExecuteAction(ProtectionActions protectionAction) : base(ConfiguratorCommands.Protection_ExecuteAction)
		{
			this.ProtectionAction = protectionAction;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs((int)this.ProtectionAction);

			if( this.ProtectionAction == ProtectionActions.DisableChanges )
			{
				return;
			}

			// The table always carries "password". "protection_flags" is added only for
			// ChangeProtectionFlags and "new_password" only for ChangePassword, so other actions
			// send the password alone.
			Dictionary<string, string> commandAttributes = new Dictionary<string, string>();
			commandAttributes[ "password" ] = this.Password;

			if( this.ProtectionAction == ProtectionActions.ChangeProtectionFlags )
			{
				commandAttributes[ "protection_flags" ] = ((int)this.NewProtectionFlags).ToString();
			}

			if( this.ProtectionAction == ProtectionActions.ChangePassword )
			{
				commandAttributes[ "new_password" ] = this.NewPassword;
			}

			formatter.WriteHastTableOf( commandAttributes );
		}
	}
}
