/*
 * Defines the setting keys for the help engine, grouped under a nested Settings class.
 */
using System.Diagnostics.CodeAnalysis;
using ResourceLoader.Keys;

namespace FENTATIA.WebHelp.Links
{
  [ExcludeFromCodeCoverage]
  public static class HelpEngine
  {
    public static class Settings
    {
      /// <summary>
      /// Each key is built by casting nameof of its own field, so its text equals the field name,
      /// e.g. "BasePath"; renaming a field changes the key.
      /// </summary>
      public static readonly Key BasePath = (Key)nameof( Settings.BasePath );
      public static readonly Key LanguageToken = (Key)nameof( Settings.LanguageToken );
      public static readonly Key OnlineLinkRoot = (Key)nameof( Settings.OnlineLinkRoot );
      public static readonly Key ResourceMissingPage = (Key)nameof( Settings.ResourceMissingPage );
      public static readonly Key DebugRoot = (Key)nameof( Settings.DebugRoot );
    }
  }
}
