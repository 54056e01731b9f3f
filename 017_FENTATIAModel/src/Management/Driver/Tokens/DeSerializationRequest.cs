namespace FENTATIA.Model.Management.Driver.Tokens
{
    /// <summary>
    /// Reads the driver file at the path.
    /// </summary>
    public class DeSerializationRequest : TokenRequest
    {
        public DeSerializationRequest(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
