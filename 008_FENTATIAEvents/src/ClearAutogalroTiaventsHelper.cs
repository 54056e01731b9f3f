namespace FENTATIA.Events {
  /// <summary>
  /// Switch set at start-up from the command line's test-automation flag.
  /// </summary>
  public static class ClearAutogalroTiaventsHelper {
    public static bool IsEnabled { get; set; }
  }
}
