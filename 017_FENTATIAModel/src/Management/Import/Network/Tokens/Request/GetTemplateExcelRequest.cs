namespace FENTATIA.Model.Management.Import.Network.Tokens.Request
{
    /// <summary>
    /// Saves the import spreadsheet template at the path.
    /// </summary>
    public class GetTemplateExcelRequest : TokenRequest
    {
        public GetTemplateExcelRequest(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
