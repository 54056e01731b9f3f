/*
 * Carries a free-form data string as a DALI type 8 command, writing SystemName and then Data. No
 * constructor sets SystemName, so it is sent as whatever the caller assigned, or null. The
 * constructor that takes a command code reuses this layout for other codes.
 */
using System;

using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Dali.Type8
{
	[Serializable]
	public class DaliT8ExecuteCommand : BaseCommand.BaseCommand
	{
		public DaliT8ExecuteCommand(ConfiguratorCommands cmd)
			: base(cmd)
		{

		}

		// Default constructor required for deserialization
		public DaliT8ExecuteCommand()
			: base(ConfiguratorCommands.Dali8_Command)
		{

		}

		public DaliT8ExecuteCommand(string data)
			: base(ConfiguratorCommands.Dali8_Command)
		{
			Data = data;
		}

		public string SystemName
		{
			get; set;
		}

		public string Data
		{
			get; set;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<string>(SystemName);
			formatter.WriteObjectAs<string>(Data);
		}
	}
}
