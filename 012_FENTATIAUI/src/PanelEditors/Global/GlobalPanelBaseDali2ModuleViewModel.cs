/*
 * Exposes the Sa value of a Dali2Gear option as a bindable property of a global panel. Loading
 * copies it in, while undo, default and save are empty, so this class never writes Sa back to the
 * option.
 */
using FENTATIA.Assets;
using FENTATIA.UI.PanelEditors;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.PanelEditors.Link;
using FENTATIA.ObjectModel.OptionModels.Modules.Dali2;

namespace FENTATIA.UI.PanelEditors.Global
{
    public class GlobalPanelBaseDali2ModuleViewModel : GlobalPanelBaseViewModel
    {

        protected override void BasePropertyLoad()
        {
            // Options of any other type leave Sa unchanged, which is 0 before any load.
            if (Option is Dali2Gear option)
            {
                Sa = option.ProjectSa.Value;
            }
        }
        protected override void BasePropertyUndo() { }
        protected override void BasePropertyDefault() { }
        protected override void BasePropertySave() { }

        int _sa;

        public int Sa
        {
            get => _sa;
            set
            {
                if (_sa == value)
                { return; }
                _sa = value;
                OnPropertyChanged();
            }
        }
    }
}
