/*
 * Holds four flags that choose what a copy-and-paste carries along: tree location, modules,
 * functions and links. The constructor clears all four, so a new instance copies nothing until
 * flags are set.
 */
using NLog;

namespace FENTATIA.UI.MainPanel
{
    public class CopyAndPasteOptions
    {
        #region constructor
        public CopyAndPasteOptions()
        {
            cpyTreeLocation = false; 
            cpyModules = false; 
            cpyFunctions = false;
            cpyLinks = false;
        }
        #endregion

        #region properities
        public bool cpyTreeLocation { get; set; }
        #endregion
        
        #region properities
        public bool cpyModules { get; set; } 
        #endregion

        #region properities
        public bool cpyFunctions { get; set; }
        #endregion

        #region properities
        public bool cpyLinks { get; set; }
        #endregion
    }
}
