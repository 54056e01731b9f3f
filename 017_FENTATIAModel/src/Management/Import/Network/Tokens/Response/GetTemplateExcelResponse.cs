namespace FENTATIA.Model.Management.Import.Network.Tokens.Response
{
    /// <summary>
    /// Result of a GetTemplateExcelRequest: the path the template was saved at.
    /// </summary>
    public class GetTemplateExcelResponse : TokenResponse
    {
        public GetTemplateExcelResponse(TokenRequest request, string path) : base(request)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
