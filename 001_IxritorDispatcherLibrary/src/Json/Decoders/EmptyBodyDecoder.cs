/*
 * A shared decoder that claims every message type and decodes any body to the EmptyMsgBody
 * instance, ignoring the JSON. Any registration it receives is discarded.
 */
using System;
using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Json.Messages;
using Newtonsoft.Json.Linq;

namespace Ixritor.Dispatcher.Library.Json.Decoders
{
    public class EmptyBodyDecoder : IJsonBodyDecoder
    {
        /// <summary>
        /// Lazy creates the single instance on first use. Because the constructor is protected,
        /// code outside subclasses can reach it only through Instance or AsArray.
        /// </summary>
        private static readonly Lazy<IJsonBodyDecoder> _instance = new Lazy<IJsonBodyDecoder>(() => new EmptyBodyDecoder());
        public static IJsonBodyDecoder Instance => _instance.Value;

        private static readonly Lazy<IEnumerable<IJsonBodyDecoder>> _asArray = new Lazy<IEnumerable<IJsonBodyDecoder>>(() => new[] { Instance });
        public static IEnumerable<IJsonBodyDecoder> AsArray()
        {
            return _asArray.Value;
        }

        protected EmptyBodyDecoder()
        {
        }

        #region Implementation of IJsonBodyDecoder

        public string SystemName => "EmptyBodyDecoder";

        public void RegisterMsgBodyImplementation(string msgBodyType, Type bodyType)
        {
        }


        /// <summary>
        /// Because this answers true for every type, AddCommonDecodersIfMissing never adds defaults
        /// to a list that holds this decoder.
        /// </summary>
        public bool IsKnownMsgBodyType(string msgBodyType)
        {
            return true;
        }

        #region used for incoming messages by JsonMessageHelper

        public IBody DecodeMessageBody(JToken jsonToken, string msgType)
        {
            return EmptyMsgBody.Instance;
        }

        #endregion
        #endregion
    }
}
