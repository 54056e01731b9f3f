/*
 * Handles the highlight flyout's commands against the main panel's item list. Each command picks a
 * set of items and passes it to SetHiglightedFromList, with true to highlight or false to clear.
 * Items are picked by their current highlight, by their checked state, or by a usage flag of their
 * bound element, and an unrecognised command does nothing.
 */
namespace FENTATIA.UI.MainPanel.FlyOut.CmdHighlighted
{
    using FENTATIA.Localization;
    using Keys = FENTATIA.Localization.Keys;
    using FENTATIA.UI.MainPanel.Components.FlyOutBase;
    using static FENTATIA.Common.Used;
    using System.Linq;
    using System.Windows.Media;

    public class FlyOutCmdHighlightedViewModel : FlyOutBaseViewModel
    {
        private readonly MainPanelViewModel _vm;

        public FlyOutCmdHighlightedViewModel(MainPanelViewModel vm)
        {
            _vm = vm;
            Type = "CmdHighlighted";
            // Name is read from the localization key for the highlighted filter title.
            Name = (string)Keys.MainPanel.Filter.Highlighted.Title;
        }

        protected override void OnPanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "RemoveAll":
                {                    
                    // ToList takes a snapshot before highlights change, so the deferred Where is
                    // not re-run against items whose Highlight flag is being cleared.
                    var l = _vm.ItemList.Where(o => o.Highlight).ToList();
                    _vm.SetHiglightedFromList(l, false);
                }
                break;

                case "RemoveSelected":
                {                    
                    // Removing and adding selected items both use the items' checked state, not
                    // their highlight.
                    var l = _vm.ItemList.Where(o => o.GetChecked()).ToList();
                    _vm.SetHiglightedFromList(l, false);
                }
                break;
                
                case "AddSelected":
                {                    
                    var l = _vm.ItemList.Where(o => o.GetChecked()).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;

                case "AddAllLinked":
                {
                    // Each AddAll command keeps items whose bound element's used status has the
                    // matching flag set; HasFlag also matches when other flags are set alongside
                    // it.
                    var l = _vm.ItemList.Where(o => o.BoundElement.GetUsedStatus().HasFlag(UsedEnum.Link)).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;

                case "AddAllHystory":
                {
                    var l = _vm.ItemList.Where(o => o.BoundElement.GetUsedStatus().HasFlag(UsedEnum.History)).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;

                case "AddAllEvent":
                {
                    var l = _vm.ItemList.Where(o => o.BoundElement.GetUsedStatus().HasFlag(UsedEnum.Event)).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;

                case "AddAllModbus":
                {
                    var l = _vm.ItemList.Where(o => o.BoundElement.GetUsedStatus().HasFlag(UsedEnum.Modbus)).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;

                case "AddAllBacnet":
                {
                    var l = _vm.ItemList.Where(o => o.BoundElement.GetUsedStatus().HasFlag(UsedEnum.BacNet)).ToList();
                    _vm.SetHiglightedFromList(l, true);
                }
                break;
            }
        }
        
        /// <summary>
        /// Hides the base SendImage with new and loads the image again on every read.
        /// </summary>
        public new ImageSource SendImage => ObjManager.LoadImage("Command/SendCommand.svg");
    }
}
