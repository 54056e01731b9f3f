namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

/// <summary>
/// The detail panel ProjectRow.GetPanel builds for the selected gear row.
/// </summary>
public interface IGearUc
{
}
