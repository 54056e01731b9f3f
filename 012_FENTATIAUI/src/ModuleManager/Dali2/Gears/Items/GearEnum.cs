/*
 * Holds the enum that tells standard gear rows from Tc rows.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

public class GearEnum
{
    public enum GearRowType { Std, Tc }
}
