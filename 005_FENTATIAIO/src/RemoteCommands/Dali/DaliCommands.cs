/*
 * Builds DALI requests addressed by a SIN address and a subnet SIN address, followed by integers
 * specific to the action. Dali_ExecuteAction writes the two addresses, and each subclass calls
 * that base writer first and then appends its own fields, so every request starts with the two
 * addresses. Action enums are sent as plain ints, so renumbering an action enum changes what the
 * device receives.
 */
using System;

using FENTATIA.IO.SubnetManager;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Dali
{
	[Serializable]
	public abstract class Dali_ExecuteAction : BaseCommand.BaseCommand
	{
		public string SinAddress
		{
			get; internal set;
		}
		public string SubnetSinAddress
		{
			get; internal set;
		}

		public Dali_ExecuteAction(ConfiguratorCommands cmd, string sinAddress, string subnetSinAddress)
			: base(cmd)
		{
			SinAddress = sinAddress;
			SubnetSinAddress = subnetSinAddress;
		}

		/// <summary>
		/// Writes SinAddress and then SubnetSinAddress; each subclass calls this before writing its
		/// own fields.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<string>(SinAddress);
			formatter.WriteObjectAs<string>(SubnetSinAddress);
		}

	}

	[Serializable]
	public class Dali_ExecuteActionAdvanced : Dali_ExecuteAction
	{
		/// <summary>
		/// Written in place of a ballast address that was never assigned.
		/// </summary>
		private const int UNSPECIFIED_BALLAST_ADDRESS = -1;

		public Dali_ExecuteActionAdvanced(string sinAddress, string subnetSinAddress, DaliActionsAdvanced action)
			: base(ConfiguratorCommands.Dali_ExecuteActionSetupAdvanced, sinAddress, subnetSinAddress)
		{
			Action = action;
		}

		public DaliActionsAdvanced Action
		{
			get; internal set;
		}

		public int? BallastAddress1
		{
			get; set;
		}

		public int? BallastAddress2
		{
			get; set;
		}

		/// <summary>
		/// After the addresses the layout is action, address 1, address 2; for example,
		/// BallastAddress1 = 5 with BallastAddress2 unset writes the action, 5, -1.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			base.SerializeOptionalParams(formatter);
			formatter.WriteObjectAs<int>((int)Action);
			formatter.WriteObjectAs<int>(BallastAddress1.HasValue ? BallastAddress1.Value : UNSPECIFIED_BALLAST_ADDRESS);
			formatter.WriteObjectAs<int>(BallastAddress2.HasValue ? BallastAddress2.Value : UNSPECIFIED_BALLAST_ADDRESS);
		}
	}

	[Serializable]
	public class Dali_ExecuteActionBallast : Dali_ExecuteAction
	{
		/// <summary>
		/// Default target, meaning the action applies to every ballast rather than to one numbered
		/// ballast.
		/// </summary>
		public const int AllBallasts = -1;

		public Dali_ExecuteActionBallast(string sinAddress, string subnetSinAddress, BallastActions action, int targetBallastNr = Dali_ExecuteActionBallast.AllBallasts)
			: base(ConfiguratorCommands.Dali_ExecuteActionBallast, sinAddress, subnetSinAddress)
		{
			BallastAction = action;
			TargetBallastNr = targetBallastNr;
		}

		public BallastActions BallastAction
		{
			get; internal set;
		}
		public int TargetBallastNr
		{
			get; internal set;
		}

		/// <summary>
		/// Writes the target number before the action, the reverse of the advanced command's order,
		/// so the two layouts must not be swapped.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			base.SerializeOptionalParams(formatter);
			formatter.WriteObjectAs<int>(TargetBallastNr);
			formatter.WriteObjectAs<int>((int)BallastAction);
		}
	}

	[Serializable]
	public class Dali_ExecuteActionSetup : Dali_ExecuteAction
	{
		public Dali_ExecuteActionSetup(string sinAddress, string subnetSinAddress, DaliActions action)
			: base( ConfiguratorCommands.Dali_ExecuteActionSetup, sinAddress, subnetSinAddress)
		{
			DaliAction = action;
		}

		public DaliActions DaliAction
		{
			get; internal set;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			base.SerializeOptionalParams(formatter);
			formatter.WriteObjectAs<int>((int)DaliAction);
		}
	}
}
