/*
 * Passes an add-module wizard view model to an editor through Execute; Reset then drops the
 * reference so nothing keeps it alive.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards.AddModule;

namespace FENTATIA.UI.Options.WirelessModule.EditorActions
{
    public class GetWizardViewModel : IEditorAction, IResettable
    {
        public GetWizardViewModel(AddModuleViewModel curVM)
        {
            CurrentViewModel = curVM;
        }

        public AddModuleViewModel CurrentViewModel { get; private set; }

        public void Reset()
        {
            CurrentViewModel = null;
        }
    }
}
