/*
 * Fluent chain for registering how a message body is decoded. BodyOfMessage selects the message
 * type and Using opens the choice. The chain ends in IDecodeSink after one of three choices: a
 * null body, an IBody class, or, through WrappedClass, a class that need not implement IBody.
 */
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.Json.FluentSyntax.Interfaces;

public interface IDecodeBodyOfMsg
{
	IDecodeUsing BodyOfMessage( string msgType );
}

public interface IDecodeUsing
{
	IDecodeImplementation Using { get; }
}

public interface IDecodeImplementation
{
	IDecodeSink NullPointer();
	IDecodeSink Class< IBodyImplementation >() where IBodyImplementation : class , IBody;
	IDecodeSink WrappedClass<NotIBodyImplementation>() where NotIBodyImplementation : class;
}

/// <summary>
/// End of the fluent registration.
/// </summary>
public interface IDecodeSink
{
}
