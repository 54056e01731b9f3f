/*
 * Builds GetResetDbStatus request messages through one lazily created shared instance, and stamps
 * each header with a random id taken from the Random given to Init.
 */
using System;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using FENTATIA.Remote.ResetDb.MessageBodies;

namespace FENTATIA.Remote.ResetDb;

public class ResetDbMessageFactory {
    private static readonly Lazy<ResetDbMessageFactory> _instance = new(() => new ResetDbMessageFactory());
    public static ResetDbMessageFactory Instance => _instance.Value;

    private Random _random;

    /// <summary>
    /// Init must run before GetResetDbStatusCommandMsg, because until then _random is null and
    /// GetDefaultHeader would throw. Passing null falls back to a new default Random.
    /// </summary>
    public void Init(Random random) {
        _random = random ?? new Random();
    }

    /// <summary>
    /// Each request takes its id from Random.Next, which returns a non-negative value below
    /// int.MaxValue, so two requests can share an id.
    /// </summary>
    private IHeaderV1 GetDefaultHeader(string targetProcess = "SdsDispatcherClient") {
        return new Header {
            kind = Header.KindTypes.REQ,
            destination = targetProcess,
            id = _random.Next()
        };
    }

    public IMessage GetResetDbStatusCommandMsg() {
        return new Message {
            type = "GetResetDbStatus",
            version = 1,
            header = GetDefaultHeader(),
            body = new MsgBodyGetResetDbStatus()
        };
    }
}
