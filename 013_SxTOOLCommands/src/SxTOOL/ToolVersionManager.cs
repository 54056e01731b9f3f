/*
 * Provides one shared instance whose tool type is set to UWP3TOOL in the static constructor. The
 * private setter keeps that value fixed, and App.OnStartup reads it when recording the running
 * version.
 */
using FENTATIA.ObjectModel.CommonReference;

namespace SxTOOL
{
    public class ToolVersionManager
    {
        #region Singleton fundamentals
        public static ToolVersionManager Instance { get; }

        static ToolVersionManager()
        {
            if (ToolVersionManager.Instance == null)
            {
                ToolVersionManager.Instance = new ToolVersionManager();
                ToolVersionManager.Instance.CurrentToolType = ToolVersionType.UWP3TOOL;
            }
        }
        #endregion
        #region Public Properties

        public ToolVersionType CurrentToolType { get; private set; }
        #endregion
    }
}
