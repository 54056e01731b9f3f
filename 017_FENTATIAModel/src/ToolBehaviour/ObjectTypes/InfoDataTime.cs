/*
 * Holds a time-zone pair of Olson and Windows ids; the constructor splits the Olson id at '/' into
 * Group and Location and sets IsValid false when fewer than two parts result.
 */
using System;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    public class InfoDataTime
    {
        public InfoDataTime(string olsonId, string windowId)
        {
            OlsonId = olsonId;
            WindowId = windowId;
            Group = "";
            Location = "";
            IsValid = true;

            try
            {
                // For "America/Argentina/Salta" Group becomes "America" and Location "Argentina";
                // later parts are dropped.
                string[] olsonIDSplit = olsonId.Split('/');
                if (olsonIDSplit.Length >= 2)
                {
                    Group = olsonIDSplit[0];
                    Location = olsonIDSplit[1];
                }
                else
                    IsValid = false;
            }
            catch
            {
                // A null olsonId throws on Split and lands here, leaving Group and Location empty.
                IsValid = false;
            }
        }
        public string Group { get; set; }
        public string Location { get; set; }
        public TimeSpan Offset { get; set; }
        public string OlsonId { get; set; }
        public string WindowId { get; set; }
        public bool IsValid { get; set; }
    }
}
