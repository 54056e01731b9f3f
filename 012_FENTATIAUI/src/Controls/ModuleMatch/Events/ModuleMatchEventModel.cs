namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Management;

    /// <summary>
    /// The update module match event.
    /// </summary>
    public class ModuleMatchEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.ModuleMatchEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleMatchEventModel"/> class.
        /// </summary>
        public ModuleMatchEventModel()
            : base(Name)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the Sin Address of the affected part
        /// </summary>
        public string SinAddress { get; set; }

        /// <summary>
        /// Gets or sets the Network address of the affected part
        /// </summary>
        public int Network { get; set; }

        /// <summary>
        /// Gets or sets the State that part is going to change
        /// </summary>
        public int StateToSet { get; set; }

        #endregion
    }
}
