namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Management;

    /// <summary>
    /// The update module match event.
    /// </summary>
    public class UpdateModuleMatchEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.UpdateModuleMatchEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateModuleMatchEventModel"/> class.
        /// </summary>
        /// <param name="updatedModule">
        /// The updated module.
        /// </param>
        /// <param name="updatedRow">
        /// The updated row.
        /// </param>
        public UpdateModuleMatchEventModel(IModule updatedModule, LocationsModulesViewModel updatedRow)
            : base(Name)
        {
            // Both values are stored as given and neither is checked for null, so a subscriber has
            // to handle a missing module or row itself.
            this.UpdatedModule = updatedModule;
            // The grid row travels with the module, so a subscriber can update that row without
            // searching the grid for it.
            this.UpdatedRow = updatedRow;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Updated module.
        /// </summary>
        public IModule UpdatedModule { get; set; }

        /// <summary>
        /// Gets or sets the Updated Row.
        /// </summary>
        public LocationsModulesViewModel UpdatedRow { get; set; }

        #endregion
    }
}
