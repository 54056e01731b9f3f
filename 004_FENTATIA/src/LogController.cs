/*
 * Builds NLog events at a chosen level, attaches the caller's tags as one formatted string plus
 * optional element identifiers, and hands each event to the logger the caller passes in. Most
 * methods first check whether the level is enabled on the logger for this class itself, not on the
 * target logger, and skip building the event when it is not. The target logger then applies its
 * own level as usual. Every tag list goes through GetFormattedTags, so all events carry the TAGS
 * property in the same shape.
 */
namespace FENTATIA
{
  using NLog;
  using System;

  public static class LogController
  {
    public const string Tags = "TAGS";
    public const string TagModuleId = "moduleId";
    public const string TagSignalId = "signalId";
    public const string TagGroupId = "groupId";
    public const string TagVarName = "varName";
    /// <summary>
    /// Format for a single tag; GetFormattedTags appends it once per tag.
    /// </summary>
    public const string TagLogFormat = " :{0};";
    // Id of the element a message is about; the log monitor shows a jump button for it.
    public const string TagId = "TagId";

    public static void AddLogInfo(Logger targetLogger, string text, params string[] tags)
    {
      if(!LogManager.GetCurrentClassLogger().IsInfoEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Info, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);
    }

    /// <summary>
    /// This method has no enabled check, so the event is always built and passed on, and only the
    /// target logger's own level filters it. Unlike AddLogInfo, tags is not params and must be
    /// passed as an array.
    /// </summary>
    public static void AddLogInfoForCompiling(Logger targetLogger, string text, string[] tags)
    {
      var entry = new LogEventInfo(LogLevel.Info, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);
    }

    public static void AddLogWarn(Logger targetLogger, string text, params string[] tags)
    {
      if(!LogManager.GetCurrentClassLogger().IsWarnEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Warn, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);
            
    }

    /// <summary>
    /// Besides the tags, stores the module, signal and group ids and the variable name as separate
    /// event properties, keyed by the Tag constants above, for layouts or targets to read.
    /// </summary>
    public static void AddLogWarn(Logger targetLogger, string text, string[] tags, int moduleId, int signalId, int groupId, string varName)
    {
      if (!LogManager.GetCurrentClassLogger().IsWarnEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Warn, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);
      entry.Properties[TagModuleId] = moduleId;
      entry.Properties[TagSignalId] = signalId;
      entry.Properties[TagGroupId] = groupId;
      entry.Properties[TagVarName] = varName;

      targetLogger.Log(entry);
    }

    public static void AddLogError(Logger targetLogger, string text, string[] tags, Exception e = null)
    {
      if (!LogManager.GetCurrentClassLogger().IsErrorEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Error, targetLogger.Name, text)
      {
        Exception = e
      };

      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);

    }

    public static void AddLogDebug(Logger targetLogger, string text, string[] tags)
    {
      if (!LogManager.GetCurrentClassLogger().IsDebugEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Debug, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);
    }

    /// <summary>
    /// This overload and the AddLogError overload below share GetEntryWithId, which adds the TagId
    /// property next to the usual tags.
    /// </summary>
    public static void AddLogInfo(Logger targetLogger, string text, string[] tags, int tagId)
    {
      if (!LogManager.GetCurrentClassLogger().IsInfoEnabled)
        return;

      targetLogger.Log(GetEntryWithId(LogLevel.Info, targetLogger, text, tags, tagId, null));
    }

    public static void AddLogError(Logger targetLogger, string text, string[] tags, Exception e, int tagId)
    {
      if (!LogManager.GetCurrentClassLogger().IsErrorEnabled)
        return;

      targetLogger.Log(GetEntryWithId(LogLevel.Error, targetLogger, text, tags, tagId, e));
    }

    /// <summary>
    /// e may be null, and then the event carries no exception.
    /// </summary>
    private static LogEventInfo GetEntryWithId(LogLevel level, Logger targetLogger, string text, string[] tags, int tagId, Exception e)
    {
      var entry = new LogEventInfo(level, targetLogger.Name, text) { Exception = e };
      entry.Properties[Tags] = GetFormattedTags(tags);
      entry.Properties[TagId] = tagId;
      return entry;
    }

    public static void AddLogTrace(Logger targetLogger, string text, params string[] tags)
    {
      if (!LogManager.GetCurrentClassLogger().IsTraceEnabled)
        return;

      var entry = new LogEventInfo(LogLevel.Trace, targetLogger.Name, text);
      entry.Properties[Tags] = GetFormattedTags(tags);

      targetLogger.Log(entry);
    }

    /// <summary>
    /// Concatenates one formatted piece per tag in the given order, so tags A and B give " :A;
    /// :B;". An empty array gives an empty string, while a null array makes the foreach throw.
    /// </summary>
    private static string GetFormattedTags(string[] tags)
    {
      var retval = string.Empty;

      foreach (var tag in tags)
      {
        retval += string.Format(TagLogFormat, tag);
      }

      return retval;
    }
  }
}
