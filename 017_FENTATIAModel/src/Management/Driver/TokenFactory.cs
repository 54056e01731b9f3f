namespace FENTATIA.Model.Management.Driver
{
    /// <summary>
    /// The requests of the driver manager.
    /// </summary>
    public static class TokenFactory
    {
        public static TokenRequest DeSerialization(string path)
        {
            return new Tokens.DeSerializationRequest(path);
        }
    }
}
