namespace FENTATIA.Model.Tasks.PasteSpecial
{
    /// <summary>
    /// What the paste-special task pastes (location tree, modules, functions, module-function
    /// links), from which source to which location, and how many pastes came before (used in
    /// the names of the copies).
    /// </summary>
    public class PasteSpecialParameters : BaseTaskParameters
    {
        public bool IsPasteLoctionTree { get; set; }

        public bool IsPasteModules { get; set; }

        public bool IsPasteFuntions { get; set; }

        public bool IsPasteModulesFunctionLinks { get; set; }

        /// <summary>
        /// When false the task asks the user for the four flags above before pasting.
        /// </summary>
        public bool IsAlreadyAskedToTheUser { get; set; }

        public object Source { get; set; }

        public object DestinationLocation { get; set; }

        public int PasteInvokeCounter { get; set; }
    }
}
