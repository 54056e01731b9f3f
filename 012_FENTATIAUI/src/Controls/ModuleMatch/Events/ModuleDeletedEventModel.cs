namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Management;

    /// <summary>
    /// The module deleted event.
    /// </summary>
    public class ModuleDeletedEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.ModuleDeletedEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Module deleted event model.
        /// </summary>
        /// <param name="deletedModule">
        /// The deleted module.
        /// </param>
        public ModuleDeletedEventModel(IModule deletedModule)
            : base(Name)
        {
            // Stored as given with no null check. Every instance is published under the static
            // Name passed to the base constructor, whatever module it carries.
            this.DeletedModule = deletedModule;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the deleted module.
        /// </summary>
        public IModule DeletedModule { get; set; }

        #endregion
    }
}
