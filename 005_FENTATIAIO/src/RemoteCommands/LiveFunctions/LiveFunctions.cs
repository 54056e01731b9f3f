/*
 * Defines the commands that manage live functions on a live server: subscribe to all signals or to
 * a chosen list of element ids, query the enabled list, unsubscribe, and execute an action on one
 * element. A command that carries a server category writes it as an int first, then its list or
 * other fields. The list commands keep the caller's list object and add to it in place, skipping
 * duplicates. LiveFunctions_GetList is the only one here that also reads a reply, filling its own
 * list of enabled ids.
 */
using System;
using System.Collections.Generic;
using System.Text;

using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.LiveFunctions
{
	#region Definitions
	[Serializable]
	public abstract class LiveFunctionsBase : BaseCommand.BaseCommand
	{
		public LiveFunctionsBase(ConfiguratorCommands cmd) : base(cmd)
		{
		}
	}

	[Serializable]
	public class LiveFunctions_AddAll : LiveFunctionsBase
	{
		public LiveServerCategories LiveServerCategory
		{
			get;
			set;
		}
		public LiveSignalsCategory LiveSignalCategory
		{
			get;
			set;
		}
		
		/// <summary>
		/// With no arguments it covers every signal type on the live signals server.
		/// </summary>
		public LiveFunctions_AddAll()
			: base(ConfiguratorCommands.LiveFunctions_AddAll)
		{
			LiveServerCategory = LiveServerCategories.LiveSignalsServer;
			LiveSignalCategory = LiveSignalsCategory.LiveTypeAll;
		}
		public LiveFunctions_AddAll(LiveServerCategories serverCategory, LiveSignalsCategory signalCategory)
			: this()
		{
			LiveServerCategory = serverCategory;
			LiveSignalCategory = signalCategory;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>((int)LiveServerCategory);
			formatter.WriteObjectAs<int>((int)LiveSignalCategory);
		}
	}
	[Serializable]
	public class LiveFunctions_Add : LiveFunctionsBase
	{
		private IList<int> m_functionsIds;
		private LiveServerCategories m_liveServer;

		/// <summary>
		/// Leaves the list null and the server at the enum's default value, so AddElement needs a
		/// list supplied through one of the other constructors.
		/// </summary>
		public LiveFunctions_Add()
			: base(ConfiguratorCommands.LiveFunctions_Add)
		{ }
		public LiveFunctions_Add(IList<int> LiveSignalsList)
			: base(ConfiguratorCommands.LiveFunctions_Add)
		{
			// Stores the caller's list itself, so AddElement adds to that same list.
			m_functionsIds = LiveSignalsList;
			m_liveServer = LiveServerCategories.LiveSignalsServer;
		}
		public LiveFunctions_Add(LiveServerCategories liveServer, IList<int> LiveSignalsList)
			: this(LiveSignalsList)
		{
			m_liveServer = liveServer;
		}
		/// <summary>
		/// Contains list with (int)LiveSignals and (byte)NumLastStatus
		/// </summary>
		public IList<int> LiveSignalsList
		{
			get { return m_functionsIds; }
		}
		public LiveServerCategories LiveServerCategory
		{
			get { return m_liveServer; }
			set { m_liveServer = value; }
		}

		/// <summary>
		/// Adds the id only if it is not already present; adding 7 twice leaves a single 7.
		/// </summary>
		public void AddElement(int Uid)
		{
			if (!this.m_functionsIds.Contains(Uid))
			{
				this.m_functionsIds.Add(Uid);
			}
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>((int)m_liveServer);
			formatter.WriteCollectionOf<int>(m_functionsIds);
		}

	}
	[Serializable]
	public class LiveFunctions_GetList : LiveFunctionsBase
	{
		private List<int> m_functionsIds;
		private LiveServerCategories m_liveServers;

		/// <summary>
		/// The list is created here and filled by DeserializeOptionalParams when the reply is read.
		/// </summary>
		public LiveFunctions_GetList()
			: base(ConfiguratorCommands.LiveFunctions_GetList)
		{
			m_functionsIds = new List<int>();
			m_liveServers = LiveServerCategories.LiveSignalsServer;
		}

		public LiveFunctions_GetList(LiveServerCategories serverCategory)
			: this()
		{
			m_liveServers = serverCategory;
		}

		public List<int> EnabledElements
		{
			get { return m_functionsIds; }
		}

		public LiveServerCategories LiveServerCategory
		{
			get { return m_liveServers; }
			set { m_liveServers = value; }
		}

		/// <summary>
		/// The request carries only the server category; the ids come back in the reply.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
			{
			formatter.WriteObjectAs<int>((int)LiveServerCategory);
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{

			// Reads the enabled ids into the list created by the constructor, which
			// EnabledElements exposes.
			formatter.ReadCollectionOf<int>(m_functionsIds);
		}

		/// <summary>
		/// For ids 3 and 9 this gives the header "Command #n: type [state]", two line breaks and a
		/// space, then "#3;" and "#9;", each on its own line.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var item in m_functionsIds)
			{
				sb.Append("#");
				sb.Append(item);
				sb.Append(";");
				sb.Append(System.Environment.NewLine);
			}

			return string.Format("Command #{0}: {1} [{2}]{4}{4} {3}", CommandCounter, CommandType, CommandState, sb.ToString(), System.Environment.NewLine);
		}
	}
	[Serializable]
	public class LiveFunctions_Remove : LiveFunctionsBase
	{
		private IList<int> m_functionsIds;
		private LiveServerCategories m_liveServers;

		/// <summary>
		/// List of elements to remove from the live signals response
		/// </summary>
		public IList<int> ElementsToRemoveFromLiveSignals
		{
			get { return m_functionsIds; }
		}
		/// <summary>
		/// Live servers categories from live functions can be removed
		/// </summary>
		public LiveServerCategories LiveServersCategory
		{
			get { return m_liveServers; }
			set { m_liveServers = value; }
		}

		//constructors 
		public LiveFunctions_Remove()
			: base(ConfiguratorCommands.LiveFunctions_Remove)
		{
		}
		/// <summary>
		/// As with LiveFunctions_Add, the parameterless constructor leaves the list null; this one
		/// stores the caller's list and defaults to the live signals server.
		/// </summary>
		public LiveFunctions_Remove(IList<int> elementsToRemove)
			: this()
		{
			m_functionsIds = elementsToRemove;
			m_liveServers = LiveServerCategories.LiveSignalsServer;
		}
		public LiveFunctions_Remove(LiveServerCategories serverCategory, IList<int> elementsToRemove)
			: this(elementsToRemove)
		{
			m_liveServers = serverCategory;
		}

		/// <summary>
		/// Requires a list from one of the list constructors; skips ids already queued for removal.
		/// </summary>
		public void AddElementToRemove(int uid)
		{
			if (!this.m_functionsIds.Contains(uid))
			{
				this.m_functionsIds.Add(uid);
			}
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>((int)LiveServersCategory);
			formatter.WriteCollectionOf<int>(m_functionsIds);
		}
	}

	[Serializable]
	public class LiveFunctions_RemoveAll : LiveFunctionsBase
	{
		public LiveServerCategories LiveServerCategory
		{
			get;
			private set;
		}

		public LiveFunctions_RemoveAll()
			: base(ConfiguratorCommands.LiveFunctions_RemoveAll)
		{
			LiveServerCategory = LiveServerCategories.LiveSignalsServer;
		}
		public LiveFunctions_RemoveAll(LiveServerCategories serverCategory)
			: this()
		{
			LiveServerCategory = serverCategory;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>((int)LiveServerCategory);
		}
	}

	[Serializable]
	public class LiveFunctions_ExecuteAction : LiveFunctionsBase
	{
		/// <summary>
		/// Values meant for Action, which is sent as the literal string.
		/// </summary>
		public const string ACTION_NONE = "none";
		public const string ACTION_TURN_ON = "turn_on";
		public const string ACTION_TURN_OFF = "turn_off";
		public const string ACTION_TOGGLE = "toggle";
		public const string ACTION_RETRIGGER = "retrigger";
		public const string ACTION_ENABLE = "enable";
		public const string ACTION_DISABLE = "disable";

		public const string REMOTE_DIMMER_COMMAND = "remote_command";

		public int ElementId { get; set; }
		public string Action { get; set;  }
		public Dictionary<string, string> ActionParams { get; set; }

		public LiveFunctions_ExecuteAction()
			: base(ConfiguratorCommands.LiveFunctions_ExecuteAction)
		{

		}
		public LiveFunctions_ExecuteAction(int elementId, string action, Dictionary<string, string> actionParams = null)
			: base(ConfiguratorCommands.LiveFunctions_ExecuteAction)
		{
			ElementId = elementId;
			Action = action;
			ActionParams = actionParams;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>(ElementId);
			formatter.WriteObjectAs<string>(Action);

			// The parameter table is written only when it has entries, so a null dictionary and an
			// empty one produce the same request: the element id and the action alone.
			if ((ActionParams != null)
				&& (ActionParams.Count > 0))
			{
				formatter.WriteHastTableOf<string, string>(ActionParams);
			}
		}
	}

	#endregion
}
