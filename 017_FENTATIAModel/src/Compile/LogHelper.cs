/*
 * Wraps the class logger so that every compile message is logged under the single category
 * Compile, at info, warning or error level. When an element is given, the text is prefixed with
 * the element's family index, name and Id, and its UId is also passed to the logger.
 */
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Core;

namespace FENTATIA.Model.Compile
{
    public static class LogHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public static void LogInfo(string text, IElement iEle = null)
        {
            if (iEle != null)
            {
                Logger.AddInfo(GetMessageWithElement(text, iEle), new string[] { "Compile" }, iEle.UId);
            }
            else
            {
                Logger.AddInfo(text, new string[] { "Compile" });
            }
        }

        public static void LogWarning(string text, IElement iEle = null)
        {
            if (iEle != null)
            {
                Logger.AddWarn(GetMessageWithElement(text, iEle), new string[] { "Compile" }, iEle.UId);
            }
            else
            {
                Logger.AddWarn(text, new string[] { "Compile" });
            }
        }

        public static void LogError(string text, IElement iEle = null)
        {
            if (iEle != null)
            {
                // The error overload takes an extra argument before the UId, passed here as null.
                Logger.AddError(GetMessageWithElement(text, iEle), new string[] { "Compile" },null,iEle.UId);
            }
            else
            {
                Logger.AddError(text, new string[] { "Compile" });
            }
        }

        private static string GetMessageWithElement(string msg, IElement iEle)
        {
            if (iEle != null)
            {
                // Example: family index X, name Y and UId 7 give "X Y [Id=7] " followed by the
                // message.
                return $"{iEle.GetFamilyIndex()} {iEle.PropName.Name.Value} [Id={iEle.UId}] " + msg;
            }

            return msg;
        }
    }
}
