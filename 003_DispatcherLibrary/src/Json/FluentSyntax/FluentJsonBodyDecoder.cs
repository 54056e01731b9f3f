/*
 * Starts the fluent registration chain: decoder.WillDecode() returns a DecodeBody bound to that
 * decoder.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax.Interfaces;

namespace Dispatcher.Library.Json.FluentSyntax;
public static class FluentJsonBodyDecoder
{
    public static IDecodeBodyOfMsg WillDecode(this IJsonBodyDecoder decoder) => DecodeBody.With(decoder);
    
}
