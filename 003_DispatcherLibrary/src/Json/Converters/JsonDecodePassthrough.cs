/*
 * Identity converter: the input token is passed on unchanged. The decoded object becomes the
 * message body only if it implements IBody; otherwise the result is null.
 */
using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Converters
{
	public class JsonDecodePassthrough : IJsonDecodeConverter
	{
		public IJsonTokenItem FromInputToken(IJsonTokenItem item)
		{
			return item;
		}

		public Messages.IBody ToMessageBody(IJsonTokenItem originalItem, IJsonTokenItem convertedItem, object decodedFromJson)
		{
			return decodedFromJson as Messages.IBody;
		}
	}
}
