/*
 * Concrete subclass that adds nothing to its base and is the type UcBaseSignal expects as
 * DataContext.
 */
namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcGlobalPanelBaseSignalViewModel : GlobalPanelBaseSignalViewModel
    {
        #region ctor

        public UcGlobalPanelBaseSignalViewModel()
        {
        }
        #endregion
    }
}
