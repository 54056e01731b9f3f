/*
 * Fetches the controller's runtime information as raw text lines and flattens them into dotted key
 * paths. A header line of the form "## PREFIX_n|name" sets the name at nesting level n. Every
 * other "key|value" line becomes one entry prefixed with all current level names.
 * DestinationFilePath must be set before the reply is decoded if the flattened lines should also
 * be appended to that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_GetRuntimeInfo : ControllerBase
    {
        public Controller_GetRuntimeInfo() : base(BaseCommand.ConfiguratorCommands.Controller_GetRuntimeInfo)
        {
            RawRuntimeInfoList = new List<string>();
        }

        public List<string> RawRuntimeInfoList { get; set; }
        public List<string> RuntimeInfoList { get; private set; }
        public string DestinationFilePath { get; set; }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            // With no data left, RuntimeInfoList stays null.
            if (!formatter.MoreInputDataAvailable())
            {
                return;
            }

            formatter.ReadCollectionOf(RawRuntimeInfoList);

            RuntimeInfoList = ParseRawData(RawRuntimeInfoList, DestinationFilePath);
        }

        private static List<string> ParseRawData(List<string> rawInfoList, string logFilePath)
        {
            List<string> result = new List<string>();
            List<KeyValuePair<int, string>> itemsInfoList = new List<KeyValuePair<int, string>>();

            // One timestamp per call, in Windows file time ticks, so every line of the same fetch
            // shares this prefix.
            string prefix = DateTime.Now.ToFileTime().ToString();

            foreach (string itemLine in rawInfoList)
            {
                // Every line needs a '|' separator; without one, line[1] throws
                // IndexOutOfRangeException.
                string[] line = itemLine.Split('|');

                if (line[0].StartsWith("## PREFIX_"))
                {
                    string lineIndex = line[0];

                    // Example: "## PREFIX_2 " trims to "PREFIX_2", which then becomes "2", giving
                    // level 2. Non-numeric text makes Convert.ToInt32 throw FormatException.
                    lineIndex = lineIndex.Trim(' ', '#');
                    lineIndex = lineIndex.Replace("PREFIX_", "");

                    int idx = Convert.ToInt32(lineIndex.Trim());

                    // Keys stay unique because a level is removed before it is re-added, so
                    // SingleOrDefault never sees two matches.
                    if (itemsInfoList.Any(p => p.Key == idx))
                    {
                        itemsInfoList.Remove(itemsInfoList.SingleOrDefault(p => p.Key == idx));
                    }

                    string value = (string.IsNullOrWhiteSpace(line[1])) ? "{NONE}" : line[1];
                    itemsInfoList.Add(new KeyValuePair<int, string>(idx, value));

                    // remove deeper items
                    foreach (KeyValuePair<int, string> subitem in itemsInfoList.OrderBy(k => k.Key).Where(p => p.Key > idx).ToList())
                    {
                        itemsInfoList.Remove(subitem);
                    }
                }
                else
                {
                    List<string> tagsList = itemsInfoList.OrderBy(k => k.Key).Select(k => k.Value).ToList();
                    {                        
                        string tagsListStr = string.Empty;
                        foreach (string tag in tagsList)
                        {
                            tagsListStr += tag + ".";
                        }

                        // Example: with levels System and Net, the line "Mode|auto" becomes
                        // "<prefix> > System.Net.Mode = auto".
                        tagsListStr = prefix + " > " + tagsListStr + line[0] + " = " + line[1];
                        result.Add(tagsListStr);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(logFilePath))
            {
                // AppendAllLines creates the file if it is absent and adds to its end otherwise.
                File.AppendAllLines(logFilePath, result);
            }

            return result;
        }

    }
}
