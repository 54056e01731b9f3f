namespace FENTATIA.Events {
  /// <summary>
  /// Set by the programs' start from the command line's test-automation switch.
  /// </summary>
  public static class ClearAutogalroTiaventsHelper {
    public static bool IsEnabled { get; set; }
  }
}
