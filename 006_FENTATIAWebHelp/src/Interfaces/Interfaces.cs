/*
 * Declares the web help contracts. An object exposes a help link, which is read from a resource
 * key or a full key string and then opened. Internal contracts cover link-file checks and opening,
 * settings and token parsing, and a public contract covers file-existence checks.
 */
using ResourceLoader.Interfaces;

namespace FENTATIA.WebHelp.Interfaces
{
  public interface IWebHelpObject
  {
    IWebHelpLink HelpLink { get; }
  }

  public interface IWebHelpLink
  {
    string Path { get; }
    string FullLink { get; }

    bool ReadFrom( IResourceKey helpKey );
    bool ReadFrom( string helpFullKey );
    bool OpenLink();
  }

  internal interface ILinkHelper
  {
    string ValidateLinkFilename( string link );
    bool OpenFileLink( string linkToOpen );
  }

  internal interface IWebHelpSettings
  {
    void Init();

    string LinkRoot { get; }
    string BasePath { get; }
    string LanguageToken { get; }
    string ResourceMissingPage { get; }
  }

  public interface IFileHelper
  {
    bool Exists( string filePath );
    string GetFullPath( string path );
  }

  internal interface ITokenParser
  {
    string ParseLinkTokens( string link );
  }
}
