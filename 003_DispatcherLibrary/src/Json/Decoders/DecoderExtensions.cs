/*
 * Builds and completes sequences of JSON body decoders. A null sequence is replaced by a single
 * CommonMsgTypesBodyDecoder. Otherwise the four type names "PingMessage", "log", "quit" and
 * "subscribe" are each checked against the existing decoders, and a new single-type
 * JsonBodyDecoder is appended only when no existing decoder knows that name.
 */
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dispatcher.Library.Json.Decoders;

public static class DecoderExtensions
{
    public static IEnumerable<IJsonBodyDecoder> AsArray(this IJsonBodyDecoder decoder) 
        => new IJsonBodyDecoder[] { decoder };

    static IEnumerable<IJsonBodyDecoder> AddDecoderIfMissing(this IEnumerable<IJsonBodyDecoder> decoders, string msgBodyType, Type bodyType)
    {
        // Any one decoder that reports the type as known is enough, and the input sequence is then
        // returned as is.
        var decoderExists = decoders.FirstOrDefault(decoder => decoder.IsKnownMsgBodyType(msgBodyType));
        if (decoderExists != null) return decoders;
        var decoder = new JsonBodyDecoder();
        decoder.RegisterMsgBodyImplementation(msgBodyType, bodyType);
        // The decoders are copied into a new list, so the caller's sequence is never changed.
        var newDecoders = decoders.ToList();
        newDecoders.Add(decoder);
        return newDecoders;
    }
    public static IEnumerable<IJsonBodyDecoder> AddCommonDecodersIfMissing(this IEnumerable<IJsonBodyDecoder> decoders)
    {
        // The replacement decoder registers five types, including "IsProtocolSupported", which the
        // checks below do not add.
        if (decoders == null) return new CommonMsgTypesBodyDecoder().AsArray();
        decoders = decoders.AddDecoderIfMissing("PingMessage", typeof(MsgBodyPing));
        decoders = decoders.AddDecoderIfMissing("log", typeof(MsgBodyLog));
        decoders = decoders.AddDecoderIfMissing("quit", typeof(MsgBodyQuit));
        decoders = decoders.AddDecoderIfMissing("subscribe", typeof(MsgBodySubscribe));
        return decoders;
    }
}
