/*
 * Last step of the fluent decoder syntax, choosing how the body is built. The generic constraints
 * require an IBody class for Class and allow any class for WrappedClass.
 */
using Ixritor.Dispatcher.Library.Json.Messages;

namespace Ixritor.Dispatcher.Library.Json.FluentSyntax.Interfaces
{
    public interface IDecodeImplementation
    {
        IDecodeSink NullPointer();
        IDecodeSink Class<IBodyImplementation>() where IBodyImplementation : class, IBody;
        IDecodeSink WrappedClass<NotIBodyImplementation>() where NotIBodyImplementation : class;
    }
}
