/*
 * Event payload published with true when the add-missing-modules run starts and with false when it
 * ends.
 */
using FENTATIA.Events;
using FENTATIA.Model.Management;

namespace FENTATIA.UI.Controls.ModuleDiscovery.Events
{
    public class AddMissingModulesEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// Identifier passed to the base event model constructor.
        /// </summary>
        public static string Name = "UI.Controls.ModuleDiscovery.Events.AddMissingModulesEventModel";

        #endregion

        public AddMissingModulesEventModel(bool isAddMissingModules)
            : base(Name)
        {
            this.IsAddMissingModules = isAddMissingModules;
        }

        #region Properties

        public bool IsAddMissingModules { get; set; }

        #endregion
    }
}
