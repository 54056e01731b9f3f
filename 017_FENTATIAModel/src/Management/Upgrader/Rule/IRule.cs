using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Management.Upgrader.Rule
{
    /// <summary>
    /// Contract for implementing a company rule for upgrade from and to
    /// equal and minor release
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// Each installed version is paired with the constraint string declared right after it.
        /// </summary>
        ToolVersion InstalledFrom { get; set; }
        string ConstraintFrom { get; set; }

        /// <summary>
        /// This is the upper side of the rule and pairs with ConstraintTo.
        /// </summary>
        ToolVersion InstalledTo { get; set; }
        string ConstraintTo { get; set; }
    }
}
