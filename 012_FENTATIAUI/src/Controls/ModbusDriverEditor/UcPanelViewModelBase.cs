namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    /// <summary>
    /// Base for the driver editor's panel view models; each panel reads and writes the editor's
    /// state through the main view model it is given.
    /// </summary>
    public abstract class UcPanelViewModelBase : BaseViewModel
    {
        protected UcModbusDriverEditorViewModel _mainViewModel;

        /// <summary>
        /// Must be called before any member that reads _mainViewModel, since nothing else sets it.
        /// </summary>
        public virtual void SetMainViewModel(UcModbusDriverEditorViewModel vm)
        {
            _mainViewModel = vm;
        }
    }
}
