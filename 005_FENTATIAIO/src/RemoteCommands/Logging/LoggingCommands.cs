/*
 * Defines the logging control commands: start, stop, a query of the running state and a level
 * setting for each category. Start and stop carry nothing but their command code, the query only
 * reads a bool from the reply, and the level command only writes.
 */
using System;

using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Logging;

namespace FENTATIA.IO.RemoteCommands.Logging
{
	#region Definitions

	[Serializable]
	public abstract class LoggingBase : BaseCommand.BaseCommand
	{
		public LoggingBase(BaseCommand.ConfiguratorCommands cmd)
			: base(cmd)
		{
		}

	}

	[Serializable]
	public class Logging_IsRunning : LoggingBase
	{
		public bool LoggingIsRunning
		{
			get;
			private set;
		}



		/// <summary>
		/// Reports false until a reply has been read.
		/// </summary>
		public Logging_IsRunning()
			: base(ConfiguratorCommands.Logging_IsRunning)
		{
			LoggingIsRunning = false;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			LoggingIsRunning = formatter.ReadObjectAs<bool>();
		}
	}

	[Serializable]
	public class Logging_SetLevel : LoggingBase
	{
		public FENTATIA.IO.Logging.Logging.LoggingLevelType LoggingLevel
		{
			get;
			set;
		}

		public FENTATIA.IO.Logging.Logging.LoggingCategoryType LoggingCategory
		{
			get;
			set;
		}

		/// <summary>
		/// Without arguments it sets the Normal level for the command-execution category.
		/// </summary>
		public Logging_SetLevel()
			: base(ConfiguratorCommands.Logging_SetLevel)
		{
			LoggingCategory = FENTATIA.IO.Logging.Logging.LoggingCategoryType.CommandExecution;
			LoggingLevel = FENTATIA.IO.Logging.Logging.LoggingLevelType.Normal;
		}

		/// <summary>
		/// Takes the category first, matching the order in which the two values are written.
		/// </summary>
		public Logging_SetLevel(FENTATIA.IO.Logging.Logging.LoggingCategoryType logCategory, FENTATIA.IO.Logging.Logging.LoggingLevelType logType)
			: base(ConfiguratorCommands.Logging_SetLevel)
		{
			LoggingCategory = logCategory;
			LoggingLevel = logType;
		}

		/// <summary>
		/// Both enums are sent as ints, category before level.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>((int)LoggingCategory);
			formatter.WriteObjectAs<int>((int)LoggingLevel);
		}
	}
	[Serializable]
	public class Logging_Start : LoggingBase
	{
		public Logging_Start()
			: base(ConfiguratorCommands.Logging_Start)
		{

		}
	}
	[Serializable]
	public class Logging_Stop : LoggingBase
	{
		public Logging_Stop()
			: base(ConfiguratorCommands.Logging_Stop)
		{

		}
	}
	#endregion
}
