/*
 * Implements a fluent chain that registers which body class a decoder uses for one message type
 * name. The calls must come in order: With binds the decoder, BodyOfMessage stores the type name,
 * and Using returns the same object. Then NullPointer, Class or WrappedClass checks both values
 * and registers the mapping on the decoder. The same instance serves every step, so the type name
 * is shared state between the calls.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax.Interfaces;
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.Json.FluentSyntax;

// Implementation of the metaphor 
internal class DecodeBody : IDecodeBodyOfMsg, IDecodeUsing, IDecodeImplementation, IDecodeSink
{
    private readonly IJsonBodyDecoder _decoder;
    /// <summary>
    /// This stays null until BodyOfMessage sets it, so calling a final step without it makes
    /// Validate throw.
    /// </summary>
    private string _msgType;
    private DecodeBody(IJsonBodyDecoder decoder) => _decoder = decoder;

    // Syntax part 1: "I need to decode"
    public static IDecodeBodyOfMsg With(IJsonBodyDecoder decoder) => new DecodeBody(decoder);
    public IDecodeUsing BodyOfMessage(string msgType)
    {
        _msgType = msgType;
        return this;
    }

    // Syntax part 2: "with/using"
    public IDecodeImplementation Using => this;

    private void Validate()
    {
        if (_decoder == null) throw new ArgumentNullException("Decoder");
        // An empty name counts as missing, just like null.
        if (string.IsNullOrEmpty(_msgType)) throw new ArgumentNullException("MsgType");
    }
    // Syntax part 3: "[to be implemented by]"
    public IDecodeSink NullPointer()
    {
        Validate();
        // Registers the type name with a null implementation type.
        _decoder.RegisterMsgBodyImplementation(_msgType, null);
        return this;
    }
    public IDecodeSink Class<IBodyImplementation>() where IBodyImplementation : class, IBody
    {
        Validate();
        _decoder.RegisterMsgBodyImplementation(_msgType, typeof(IBodyImplementation));
        return this;
    }
    /// <summary>
    /// Unlike Class, this accepts any reference type, including one that does not implement IBody.
    /// </summary>
    public IDecodeSink WrappedClass<NotIBodyImplementation>() where NotIBodyImplementation : class
    {
        Validate();
        _decoder.RegisterMsgBodyImplementation(_msgType, typeof(NotIBodyImplementation));
        return this;
    }
}
