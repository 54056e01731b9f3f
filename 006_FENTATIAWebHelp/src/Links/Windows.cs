/*
 * Defines the main window's help link key, whose text is "Link" from nameof.
 */
using ResourceLoader.Keys;

namespace FENTATIA.WebHelp.Links
{
  public static class Windows
  {
    public static class MainWindow
    {
      public static readonly Key Link = (Key)nameof( Windows.MainWindow.Link );
    }
  }
}
