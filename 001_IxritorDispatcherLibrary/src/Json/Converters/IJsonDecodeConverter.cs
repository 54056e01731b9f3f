using Ixritor.Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Converters
{
	/// <summary>
	/// A JSON token paired with the message type it should be decoded as.
	/// </summary>
	public interface IJsonTokenItem
	{
		JToken JsonToken { get; set; }
		string MsgType { get; set; }
	}
    /// <summary>
    /// A two-step hook: the token may be rewritten before decoding, then the decoded object is
    /// turned into an IBody.
    /// </summary>
    public interface IJsonDecodeConverter
    {
		/// <summary>
		/// pass here the token read from the Json message body section.
		/// </summary>
        IJsonTokenItem FromInputToken(IJsonTokenItem item);

        /// <summary>
        /// pass here the object decoded from Json.Net and the original item second returned of fromInputToken
        /// </summary>
        IBody ToMessageBody(IJsonTokenItem originalItem, IJsonTokenItem convertedItem, object decodedFromJson);
    }

}
