namespace FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Request
{
    using FENTATIA.Model.Management.Tokens;
    using System.Text;


    /// <summary>
    /// Request for de-serialization of consumed signal linker Object
    /// </summary>
    internal class DeSerializationConsumedSignalLinkerManagerTokenRequest : DeSerializationTokenRequest
    {
        /// <summary>
        /// Instatiates a new class of type <see cref="DeSerializationConsumedSignalLinkerManagerTokenRequest" />
        /// </summary>
        /// <param name="theDoc">
        /// The Doc
        /// </param>
        public DeSerializationConsumedSignalLinkerManagerTokenRequest(StringBuilder theDoc)
            : base(theDoc)
        {
        }
    }
}
