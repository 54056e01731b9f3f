namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    /// <summary>
    /// The consumed used consumed signal except db token request.
    /// </summary>
    public class ConsumedUsedConsumedSignalExceptDbTokenRequest : TokenRequest
    {
    }
}
