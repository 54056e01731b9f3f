/*
 * Passes the network a user has just chosen, and the current module id, to an editor.
 */
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Options.WirelessModule.EditorActions
{
    public class UserChangeAttachedNetwork : IEditorAction
    {
        public string SelectedNetwork { get; set; }


        public int CurrentModuleId { get; set; }
    }
}
