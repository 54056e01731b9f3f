/*
 * Accumulates the outcome of a copy-paste operation: a map from original id to copy id, lists of
 * copied origin/copy pairs, created ids, skipped links and error messages. Two flags report
 * whether any errors or skipped links were collected. The constructor creates every collection
 * empty, and callers add to them directly through the getters.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Helpers
{
    public class CopyPasteResult
    {
        public CopyPasteResult()
        {
            IdMap = new Dictionary<int, int>();
            CopiedFunctions = new List<CopiedElementInfo>();
            CreatedIds = new List<int>();
            SkippedLinks = new List<SkippedLinkInfo>();
            Errors = new List<string>();
        }

        public Dictionary<int, int> IdMap { get; }

        public List<CopiedElementInfo> CopiedFunctions { get; }

        public List<int> CreatedIds { get; }

        public List<SkippedLinkInfo> SkippedLinks { get; }

        public List<string> Errors { get; }

        public bool HasErrors => Errors.Count > 0;

        public bool HasSkippedLinks => SkippedLinks.Count > 0;

        /// <summary>
        /// Zero or negative ids are dropped silently, so the map only holds positive pairs.
        /// Registering the same origin twice overwrites the earlier copy id: (5, 10) then (5, 12)
        /// leaves 5 mapped to 12.
        /// </summary>
        public void RegisterId(int originId, int copyId)
        {
            if (originId <= 0 || copyId <= 0)
            {
                return;
            }

            IdMap[originId] = copyId;
        }
    }

    public class CopiedElementInfo
    {
        public CopiedElementInfo(int originId, int copyId)
        {
            OriginId = originId;
            CopyId = copyId;
        }

        public int OriginId { get; }

        public int CopyId { get; }
    }

    public class SkippedLinkInfo
    {
        public SkippedLinkInfo(string functionName, string groupName, string targetName, SkippedLinkReason reason)
        {
            FunctionName = functionName;
            GroupName = groupName;
            TargetName = targetName;
            Reason = reason;
        }

        public string FunctionName { get; }

        public string GroupName { get; }

        public string TargetName { get; }

        public SkippedLinkReason Reason { get; }
    }
}
