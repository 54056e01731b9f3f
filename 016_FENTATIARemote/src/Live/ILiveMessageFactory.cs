/*
 * Declares builders for live requests: info, signal details, log elements, on/off commands, JSON
 * commands, connection and system info, Dali2 commands and counter resets.
 */
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.Live.MessageBodies;

namespace FENTATIA.Remote.Live
{
	public interface ILiveMessageFactory
	{
		public IMessage GetLiveGetInfoMsg();
		public IMessage GetLiveSignalDetails(int id);
		public IMessage GetLiveLogElement(int id, int log);
		public IMessage GetLiveCommandMsg(bool onOff);
		/// <summary>
		/// The JSON variant takes a parameter id and an owner id, a system name, and the command as
		/// a raw JSON string.
		/// </summary>
		public IMessage GetLiveCommandMsgJson(int paramterId, int ownerId, string sysName, string jsonString);
		public IMessage GetLiveConnectionInfoMsg();
		public IMessage GetLiveSystemInfoMsg();
		public IMessage GetDali2CommandMsg(string command);
		public IMessage GetCounterResetCommandMsgJson(int id);
	}
}
