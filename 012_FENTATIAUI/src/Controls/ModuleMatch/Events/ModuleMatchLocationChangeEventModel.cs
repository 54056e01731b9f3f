namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Management;

    /// <summary>
    /// The update module match event.
    /// </summary>
    class ModuleMatchLocationChangeEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.ModuleMatchLocationChangeEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleMatchLocationChangeEventModel"/> class.
        /// </summary>
        public ModuleMatchLocationChangeEventModel()
            : base(Name)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Id of the selected Element.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the Family of the selected Element.
        /// </summary>
        public FENTATIA.Model.Common.ElementFamilies Family { get; set; }

        #endregion
    }
}
