/*
 * Body with no inputs: Executed, ErrCode and ErrMsg start as false, 0 and null.
 */
using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.CmtClient.MessageBodies
{
	public class MsgBodyToolPrepareFirmwareUpgrade : IBody
	{
		public MsgBodyToolPrepareFirmwareUpgrade()
		{
		}
		public bool Executed { get; set; }
		public int ErrCode { get; set; }
		public string ErrMsg { get; set; }
	}
}
