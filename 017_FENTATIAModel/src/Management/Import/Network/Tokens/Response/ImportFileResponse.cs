namespace FENTATIA.Model.Management.Import.Network.Tokens.Response
{
    /// <summary>
    /// Result of an ImportFileRequest: whether every row is valid, and how many modules and new
    /// locations the file holds.
    /// </summary>
    public class ImportFileResponse : TokenResponse
    {
        public ImportFileResponse(TokenRequest request, bool isValidImport, int numberOfModules, int numberOfLocations) : base(request)
        {
            IsValidImport = isValidImport;
            NumberOfModules = numberOfModules;
            NumberOfLocations = numberOfLocations;
        }

        public bool IsValidImport { get; }

        public int NumberOfModules { get; }

        public int NumberOfLocations { get; }
    }
}
