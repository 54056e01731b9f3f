/*
 * Fallback decoder that accepts every message type, ignores registrations and always returns the
 * shared EmptyMsgBody. Because it never returns null, any decoder listed after it in
 * JsonMessageDecoder is never tried. AsArray returns a cached one-element array holding the
 * singleton.
 */
using System;
using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Decoders
{
	public class EmptyBodyDecoder : IJsonBodyDecoder
	{
		#region Singleton

		public static IJsonBodyDecoder Instance
		{
			get { return _instance.Value; }
		}

		public static IEnumerable<IJsonBodyDecoder> AsArray()
		{
			return _asArray.Value;
		}

		protected EmptyBodyDecoder()
		{
		}

		private static readonly Lazy<IJsonBodyDecoder> _instance
			= new Lazy<IJsonBodyDecoder>(() => new EmptyBodyDecoder());

		private static readonly Lazy<IEnumerable<IJsonBodyDecoder>> _asArray
			= new Lazy<IEnumerable<IJsonBodyDecoder>>(() => new IJsonBodyDecoder[] { Instance });

		#endregion Singleton

		public string SystemName
		{
			get { return "EmptyBodyDecoder"; }
		}

		public void RegisterMsgBodyImplementation(string msgBodyType, Type bodyType)
		{
		}

		public bool IsKnownMsgBodyType(string msgBodyType)
		{
			return true;
		}

		public IBody DecodeMessageBody(JToken jsonToken, string msgType)
		{
			return EmptyMsgBody.Instance;
		}
	}
}
