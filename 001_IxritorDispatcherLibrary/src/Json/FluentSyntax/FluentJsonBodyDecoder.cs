using System;
using System.Text;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.FluentSyntax.Interfaces;

namespace Ixritor.Dispatcher.Library.Json.FluentSyntax
{
    //
    // Fluent syntax for decoders.
    // Dictionarys of message types to message body types can also be provided separately using these interface implementations.
    //
    //      var decoder = new JsonBodyDecoder();
    //      decoder.WillDecode().BodyOfMessage("DataMsg").Using.Class<TestData>();
    //
    // This decoder could also have been provided in the constructor of the decoder.
    //
    //

    internal class DecodeBody : IDecodeBodyOfMsg, IDecodeUsing, IDecodeImplementation, IDecodeSink
    {
        /// <summary>
        /// Builder state: one instance carries the decoder and the most recent message type through
        /// the chain.
        /// </summary>
        private readonly IJsonBodyDecoder _decoder;

        private string _msgType = null;

        private DecodeBody(IJsonBodyDecoder decoder)
        {
            _decoder = decoder;
        }

        public static IDecodeBodyOfMsg With(IJsonBodyDecoder decoder)
        {
            return new DecodeBody(decoder);
        }

        /// <summary>
        /// Sets the type that the next Using call registers. Calling it again on the same chain
        /// overwrites it, so several registrations can share one builder.
        /// </summary>
        public IDecodeUsing BodyOfMessage(string msgType)
        {
            _msgType = msgType;
            return this;
        }

        public IDecodeImplementation Using
        {
            get { return this; }
        }

        /// <summary>
        /// Runs at registration time, not when the chain starts, so a missing type is caught only
        /// when Using.* is called.
        /// </summary>
        private void Validate()
        {
            if (_decoder == null)
            {
                throw new ArgumentNullException("Decoder");
            }
            if(string.IsNullOrEmpty(_msgType))
            {
                throw new ArgumentNullException("MsgType");
            }
        }

        /// <summary>
        /// Registers a null body type. JsonBodyDecoder then returns null for that message type, so
        /// the next decoder gets a chance to decode it.
        /// </summary>
        public IDecodeSink NullPointer()
        {
            Validate();
            _decoder.RegisterMsgBodyImplementation(_msgType, null);
            return this;
        }

        /// <summary>
        /// Restricted to IBody classes, so the passthrough converter can return the decoded object
        /// as the body.
        /// </summary>
        public IDecodeSink Class<IBodyImplementation>()
            where IBodyImplementation : class, Messages.IBody
        {
            Validate();
            _decoder.RegisterMsgBodyImplementation(_msgType, typeof(IBodyImplementation));
            return this;
        }

        /// <summary>
        /// For types that are not IBody. The decoder's converter must turn the result into an
        /// IBody, otherwise the passthrough cast yields null.
        /// </summary>
        public IDecodeSink WrappedClass<NotIBodyImplementation>()
            where NotIBodyImplementation : class
        {
            Validate();
            _decoder.RegisterMsgBodyImplementation(_msgType, typeof(NotIBodyImplementation));
            return this;
        }
    }

    /// <summary>
    /// Fluently enable setting up of decoders.
    ///     var topLService = new JsonMessageHelper( DecoderFactory.DecoderArrayWith(decoderTwo).WillDecode()
    ///            .BodyOfMessage("Data0").Using.Class&lt;MsgBodyDataZero&gt;()
    ///            .BodyOfMessage("Exit2").Using.Class&lt;MsgBodyExitTwo&gt;()
    ///            .Done());
    /// </summary>
    /// 
    /// <remarks>
    /// Include the desired decoder instance in the first param.
    /// The method 'WillDecode()' allows the IDecodeBodyMsg interface to become available.
    /// </remarks>
    public static class FluentJsonBodyDecoder
    {
        /// <summary>
        /// Entry point of the fluent chain; each call starts a new builder bound to this decoder.
        /// </summary>
        public static IDecodeBodyOfMsg WillDecode(this IJsonBodyDecoder decoder)
        {
            return DecodeBody.With(decoder);
        }
    }
}
