/*
 * Lets code log through NLog Logger instances with tags, passing each call unchanged to
 * LogController so that the logger, text and tags reach it as given. The overloads differ only in
 * which extra identifiers they carry. The plain calls use params tags, and the others take an
 * explicit tag array followed by numbers.
 */
using NLog;
using System;

namespace FENTATIA.Extensions
{
    public static class NLogExtensions
    {
        public static void AddInfo(this Logger targetLogger, string text, params string[] tags)
        {
            // Tags are a params array, so a call may list them directly or give none at all.
            LogController.AddLogInfo(targetLogger, text, tags);
        }

        public static void AddLogInfoForCompiling(this Logger targetLogger, string text, params string[] tags)
        {
            LogController.AddLogInfoForCompiling(targetLogger, text, tags);
        }

        public static void AddWarn(this Logger targetLogger, string text, params string[] tags)
        {
            LogController.AddLogWarn(targetLogger, text, tags);
        }

        public static void AddDebug(this Logger targetLogger, string text, params string[] tags)
        {
            LogController.AddLogDebug(targetLogger, text, tags);
        }

        public static void AddTrace(this Logger targetLogger, string text, params string[] tags)
        {
            LogController.AddLogTrace(targetLogger, text, tags);
        }

        public static void AddError(this Logger targetLogger, string text, string[] tags, Exception e = null)
        {
            LogController.AddLogError(targetLogger, text, tags, e);
        }

        // Callers that give a single tag.
        public static void AddError(this Logger targetLogger, string text, string tag)
        {
            // Wraps the single tag in an array and passes no exception; a call with one string tag
            // binds here rather than to the array overload.
            LogController.AddLogError(targetLogger, text, new[] { tag }, null);
        }

        // Callers that name only the module.
        public static void AddWarn(this Logger targetLogger, string text, string[] tags, int moduleId)
        {
            // Only the module is known, so the signal and group ids are sent as 0 and the variable
            // name as an empty string.
            LogController.AddLogWarn(targetLogger, text, tags, moduleId, 0, 0, string.Empty);
        }

        // Messages about one element (the compile step's LogHelper): tagId is the element's id.
        public static void AddInfo(this Logger targetLogger, string text, string[] tags, int tagId)
        {
            // An int after the tag array selects this overload, because the params form cannot
            // take a number.
            LogController.AddLogInfo(targetLogger, text, tags, tagId);
        }

        public static void AddError(this Logger targetLogger, string text, string[] tags, Exception e, int tagId)
        {
            LogController.AddLogError(targetLogger, text, tags, e, tagId);
        }

        public static void AddWarn(this Logger targetLogger, string text, string[] tags,
            int moduleId, int signalId, int groupId, string varName)
        {
            LogController.AddLogWarn(targetLogger, text, tags, moduleId, signalId, groupId, varName);
        }
    }
}
